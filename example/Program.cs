/*
 * Runs the game as a console program: it builds a scene from the game's own components, wired as
 * the Inspector would wire them, then reads commands from standard input and prints the game state
 * after each one. Main makes the scene with a seed from the tick count and a null prefs file, lets
 * one second of frames pass, and then loops on Wykonaj until quit or the end of input. Game time
 * moves only through Czekaj, which steps Engine.Frame in fixed frames. Between commands nothing
 * runs, so each printed state is exactly what the last command left. Stan reads back the score
 * texts, panel flags, mixer values, background colours, balls and rating state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The host's part, done by a Unity scene and the engine in the game: builds the scene with the
/// game's own classes, runs frames of 1/60 s of game time and turns typed commands into the
/// player's touches and button presses. Inspector values of our choosing: the outer arms' targets
/// 3 from the centre, the inner ones 1.5, the laser 4.5; balls of radius 0.3 growing by 0.02 a
/// frame; one more outer arm after 2, 6, 12, 20 and 30 points, one more inner arm after 4, 10, 18
/// and 28.
/// </summary>
public class Scena {
    /// <summary>
    /// Czekaj turns seconds into whole frames of this length, so 0.5 s gives 30 frames.
    /// </summary>
    public const float Klatka = 1f / 60;
    public const string Komendy = "commands: start | fire S | wait S | restart | music off|on | sfx off|on | rate | stars N | ok | quit";
    public GlownyZarzadca gz;
    public Wygaszanie w;
    public Laser laser;
    public Gwiazdki gwiazdki;
    public Reklama reklama;
    public ZmienGradient tlo;
    public Tytul tytul;
    /// <summary>
    /// The same mixer is handed to gz, so Stan reads back the values the game sets.
    /// </summary>
    public AudioMixer mixer = new AudioMixer();
    public GameObject panelStart, panelReStart, panelScore, panelOpcje, panelGra;
    public GameObject przyciskReStart, przyciskMuzyka, przyciskSfx;

    /// <summary>
    /// One row of the ball list that Kulki builds, such as arm "z3", yellow, 90 degrees, 3.00 from
    /// the centre.
    /// </summary>
    public class Kulka {
        public RodzicPrzeszkody rp;
        public string ramie;
        public Kolor kolor;
        public float kat, odleglosc;
    }

    public Scena(string[] args, string plikPrefs, int ziarno) {
        // Reset must come first, because every new GameObject registers itself in Engine.objects,
        // and Reset empties that list.
        Engine.Reset(plikPrefs, ziarno);
        new GameObject("kamera").AddComponent<Camera>();

        // Template ball: it is wired fully here, then taken out of the scene by Engine.Prefab, and
        // gz.kulka keeps it as the source that Instantiate copies.
        GameObject kulka = new GameObject("kulka");
        RodzicPrzeszkody rp = kulka.AddComponent<RodzicPrzeszkody>();
        Przeszkoda p = Dodaj<Przeszkoda>("przeszkoda", kulka.transform);
        // The laser's raycast hits this circle, with the radius scaled by the object's x scale.
        p.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
        p.szybkoscRosniecia = 0.02f;
        p.red = Dodaj<SpriteRenderer>("red", p.transform);
        p.green = Dodaj<SpriteRenderer>("green", p.transform);
        p.wybuch = Efekt("wybuch");
        p.wybuchMini = Efekt("wybuchMini");
        p.wybuchGameOver = Efekt("wybuchGameOver");
        p.rp = rp;
        rp.przeszkoda = p;
        // Done after all fields are set, so that Copy can point p.rp and rp.przeszkoda of each new
        // ball at that copy's own parts.
        Engine.Prefab(kulka);

        tlo = Dodaj<ZmienGradient>("tlo", null);
        tlo.gameObject.AddComponent<SpriteRenderer>();
        w = Dodaj<Wygaszanie>("wygaszanie", null);
        w.zg = tlo;
        // Each chained assignment fills the fader's field and this class's field with the same
        // panel.
        w.PanelStartowy = panelStart = Panel("start");
        tytul = Dodaj<Tytul>("tytul", null);
        tytul.tytul = new[] { Napis(panelStart, "tytul", ""), Napis(panelStart, "tytulCien", "") };
        Napis(panelStart, "dotknij", "tap to play");
        w.PanelReStartowy = panelReStart = Panel("restart");
        przyciskReStart = Napis(panelReStart, "restart", "restart").gameObject;
        w.PanelScore = panelScore = Panel("score");
        w.PanelOpcje = panelOpcje = Panel("opcje");
        przyciskMuzyka = Napis(panelOpcje, "muzyka", "music").gameObject;
        przyciskSfx = Napis(panelOpcje, "sfx", "sfx").gameObject;
        w.PanelGra = panelGra = Panel("gra");

        gz = Dodaj<GlownyZarzadca>("srodek", null);
        gz.w = w;
        gz.mixer = mixer;
        gz.kulka = kulka;
        gz.score = Napis(panelScore, "score", "0");
        gz.bestScore = Napis(panelScore, "bestScore", "0");
        gz.textBestScore = Napis(panelScore, "best", "best").gameObject;
        gz.textNewRekord = Napis(panelScore, "nowyRekord", "new record").gameObject;
        gz.animkaPunkty = Dodaj<Animator>("plus", panelScore.transform);
        gz.audioGameOver = Dodaj<AudioSource>("gameOver", gz.transform);
        gz.dziwekPunkt = new[] { Dodaj<AudioSource>("punkt0", gz.transform), Dodaj<AudioSource>("punkt1", gz.transform), Dodaj<AudioSource>("punkt2", gz.transform) };
        gz.glownaOsLaserow = Obiekt("osLaserow", null).transform;
        gz.glownaOsPatternow = Obiekt("osPatternow", null).transform;
        gz.glownaOsPatternowWew = Obiekt("osPatternowWew", null).transform;
        // Eight outer arms with targets 3 from the centre and five inner arms with targets 1.5.
        gz.ramie = Ramiona(gz.glownaOsPatternow, 8, 3);
        gz.ramieWew = Ramiona(gz.glownaOsPatternowWew, 5, 1.5f);
        gz.PoIluPunktachDodacRamie = new[] { 2, 6, 12, 20, 30 };
        gz.PoIluPunktachDodacRamieWew = new[] { 4, 10, 18, 28 };

        // The laser sits 4.5 along x from the origin, where gz and osLaserow both stand.
        gz.laser = laser = Dodaj<Laser>("laser", gz.glownaOsLaserow, 4.5f);
        laser.kolorLasera = Kolor.zolty;
        laser.srodek = gz.transform;
        laser.tapCircle = Obiekt("tapCircle", panelGra.transform);
        laser.particleLufa = Dodaj<ParticleSystem>("particleLufa", laser.transform).gameObject;
        laser.particleCel = Dodaj<ParticleSystem>("particleCel", null).gameObject;
        laser.lineRenderer = Dodaj<LineRenderer>("promien", laser.transform);
        laser.strzalLasera = Dodaj<AudioSource>("strzal", laser.transform);
        laser.laserSprite = Dodaj<SpriteRenderer>("sprite", laser.transform);
        laser.glow = Obiekt("glow", laser.transform);
        laser.wybuch = Efekt("wybuchLasera");

        reklama = Dodaj<Reklama>("reklama", null);
        gwiazdki = Dodaj<Gwiazdki>("gwiazdki", null);
        gwiazdki.buttonRateUs = Napis(panelOpcje, "ocen", "rate us").gameObject;
        gwiazdki.panelGwiazdki = Obiekt("panelGwiazdki", null);
        gwiazdki.gwiazdkiOn = Enumerable.Range(0, 5).Select(i => Obiekt("gwiazdkaOn" + i, gwiazdki.panelGwiazdki.transform)).ToArray();
        gwiazdki.gwiazdkiOff = Enumerable.Range(0, 5).Select(i => Obiekt("gwiazdkaOff" + i, gwiazdki.panelGwiazdki.transform)).ToArray();
        gwiazdki.UstawGwiazdki(0);
        gwiazdki.panelGwiazdki.SetActive(false);
        gwiazdki.panelDzieki = Obiekt("panelDzieki", null);
        gwiazdki.panelDzieki.SetActive(false);

        // Inspector: name=value sets a bool, int or float public field of GlownyZarzadca.
        foreach (string a in args) {
            // A value containing '=' splits into three or more parts and is rejected; a value that
            // will not convert, such as "x=abc" for an int, makes Convert.ChangeType throw, and
            // Main does not catch it.
            string[] nv = a.Split('=');
            FieldInfo f = typeof(GlownyZarzadca).GetField(nv[0]);
            if (nv.Length == 2 && f != null && (f.FieldType == typeof(bool) || f.FieldType == typeof(int) || f.FieldType == typeof(float)))
                f.SetValue(gz, Convert.ChangeType(nv[1], f.FieldType, CultureInfo.InvariantCulture));
            else
                Console.WriteLine("not a bool, int or float field of GlownyZarzadca: " + a);
        }
    }

    static GameObject Obiekt(string nazwa, Transform rodzic, float x = 0) {
        GameObject g = new GameObject(nazwa);
        g.transform.parent = rodzic;
        // The position is set in world coordinates after the parent is set, so a child given no x,
        // such as the laser's particleLufa, sits at the world origin, 4.5 behind the laser.
        g.transform.position = new Vector3(x, 0, 0);
        return g;
    }

    static T Dodaj<T>(string nazwa, Transform rodzic, float x = 0) where T : Component, new() {
        return Obiekt(nazwa, rodzic, x).AddComponent<T>();
    }

    static GameObject Efekt(string nazwa) {
        GameObject e = new GameObject(nazwa);
        e.AddComponent<ZniszPoCzasie>();
        Engine.Prefab(e);
        return e;
    }

    static GameObject Panel(string nazwa) {
        GameObject g = Obiekt(nazwa, null);
        g.AddComponent<Image>();
        return g;
    }

    static Text Napis(GameObject panel, string nazwa, string tekst) {
        Text t = Dodaj<Text>(nazwa, panel.transform);
        t.text = tekst;
        return t;
    }

    static GameObject[] Ramiona(Transform os, int ile, float promien) {
        GameObject[] ramiona = new GameObject[ile];
        for (int i = 0; i < ile; i++) {
            // The prefix is chosen by radius: 3 gives names z0 to z7 and 1.5 gives w0 to w4. This
            // is the form Kulki prints.
            ramiona[i] = Obiekt((promien < 2 ? "w" : "z") + i, os);
            // Each arm stands at the centre, and its target child "cel" sits promien out along x.
            Dodaj<PobierzTransform>("cel", ramiona[i].transform, promien);
        }
        return ramiona;
    }

    public void Czekaj(float sekundy) {
        // Always at least one frame: 0 and 0.01 s each give one frame, because 0.01/Klatka = 0.6
        // rounds to 1.
        for (int i = 0; i < Math.Max(1, (int)Math.Round(sekundy / Klatka)); i++) Engine.Frame(Klatka);
    }

    /// <summary>
    /// One typed command, as the player's touch or button; false for quit. A button on a panel that
    /// is off does nothing.
    /// </summary>
    public bool Wykonaj(string linia) {
        // Any words after the second are ignored.
        string[] s = linia.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string arg = s.Length > 1 ? s[1] : "";
        float liczba;
        // A negative or unparsable argument counts as no number, so "fire -1" prints the command
        // list.
        bool jestLiczba = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out liczba) && liczba >= 0;
        switch (s.Length > 0 ? s[0] : "") {
            case "start":
                if (panelStart.activeInHierarchy) w.WylaczPanelStartWlaczGra();
                break;
            case "fire":
                // A bad argument prints usage, but a game panel that is off makes the command do
                // nothing silently.
                if (!jestLiczba) goto default;
                if (!panelGra.activeInHierarchy) break;
                // The touch stays held for every frame of the wait and is cleared only after
                // ZgasStrzal, so "fire 0" still holds it for one frame.
                Engine.touches.Add(new Touch());
                laser.Strzal();
                Czekaj(liczba);
                laser.ZgasStrzal();
                Engine.touches.Clear();
                break;
            case "wait":
                if (!jestLiczba) goto default;
                Czekaj(liczba);
                break;
            case "restart":
                if (!przyciskReStart.activeInHierarchy) break;
                // The restart button's visibility decides whether this runs; the full-screen ad
                // request follows the reset.
                gz.OdPoczatku();
                reklama.NastepnyFullScreen();
                break;
            case "music":
                if (arg != "on" && arg != "off") goto default;
                if (przyciskMuzyka.activeInHierarchy) {
                    if (arg == "off") gz.SciszMuze(); else gz.ZglosnijMuze();
                }
                break;
            case "sfx":
                if (arg != "on" && arg != "off") goto default;
                if (przyciskSfx.activeInHierarchy) {
                    if (arg == "off") gz.SciszSFX(); else gz.ZglosnijSFX();
                }
                break;
            case "rate":
                if (gwiazdki.buttonRateUs.activeInHierarchy) gwiazdki.panelGwiazdki.SetActive(true);
                break;
            case "stars":
                // Only the whole numbers 1 to 5 are accepted; "stars 2.5" fails the % 1 test.
                if (!jestLiczba || liczba < 1 || liczba > 5 || liczba % 1 != 0) goto default;
                if (gwiazdki.panelGwiazdki.activeInHierarchy) gwiazdki.UstawGwiazdki((int)liczba);
                break;
            case "ok":
                if (gwiazdki.panelGwiazdki.activeInHierarchy) gwiazdki.Potwierdz();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine(Komendy);
                break;
        }
        return true;
    }

    /// <summary>
    /// Private fields of RodzicPrzeszkody, read by reflection to name each ball's ring and arm.
    /// </summary>
    static readonly FieldInfo nrRamienia = typeof(RodzicPrzeszkody).GetField("nrRamienia", BindingFlags.Instance | BindingFlags.NonPublic);
    static readonly FieldInfo krag = typeof(RodzicPrzeszkody).GetField("kk", BindingFlags.Instance | BindingFlags.NonPublic);

    /// <summary>
    /// Balls on the board, each with its ring and arm (z outer, w inner, read as the Inspector shows
    /// them), its angle about the centre (degrees, 0 to 360) and its distance from the centre.
    /// </summary>
    public List<Kulka> Kulki() {
        List<Kulka> kulki = new List<Kulka>();
        // Only objects in the scene whose whole chain is active are searched, so the template ball
        // that Engine.Prefab removed never appears.
        foreach (RodzicPrzeszkody rp in UnityEngine.Object.FindObjectsOfType<RodzicPrzeszkody>()) {
            if (rp.przeszkoda == null) continue;
            Vector3 p = rp.transform.position;
            // The atan2 result runs from -180 to 180 degrees; adding 360 and taking % 360 maps it
            // to 0 to 360, so (0, -3) gives -90 + 360 = 270.
            kulki.Add(new Kulka { rp = rp, ramie = ((KtoryKrag)krag.GetValue(rp) == KtoryKrag.zewnetrzny ? "z" : "w") + nrRamienia.GetValue(rp),
                kolor = rp.przeszkoda.GetKolorPrzeszkody(), kat = (float)((Math.Atan2(p.y, p.x) * 180 / Math.PI + 360) % 360), odleglosc = Odleglosc(p) });
        }
        return kulki;
    }

    static float Odleglosc(Vector3 v) {
        return (float)Math.Sqrt(v.x * v.x + v.y * v.y);
    }

    /// <summary>
    /// Alpha is dropped and each channel is printed to three decimals.
    /// </summary>
    public static string Kolor3(Color c) {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.000}, {1:0.000}, {2:0.000})", c.r, c.g, c.b);
    }

    public string Stan() {
        float muza, sfx;
        // A parameter the game has not set yet leaves the out value at 0, so it prints as 0 dB.
        mixer.GetFloat("MUZA", out muza);
        mixer.GetFloat("SFX", out sfx);
        // The panel list tests each panel's own flag, so a panel whose parent is off still counts
        // as on.
        string[] panele = { "start", "restart", "score", "options", "game" };
        GameObject[] obiekty = { panelStart, panelReStart, panelScore, panelOpcje, panelGra };
        Material tloM = tlo.GetComponent<Renderer>().material;
        return string.Format(CultureInfo.InvariantCulture,
            "score {0} | best {1} | showing: {2}\npanels on: {3} | title: \"{4}\"\nlaser axis {5:0.0} deg, laser {6}\nballs: {7}\n" +
            "mixer MUZA {8} dB, SFX {9} dB | background _Color {10} _Color2 {11} | explosions {12}\n" +
            "stars lit {13} | stars panel {14} | thanks panel {15} | rate button {16} | saved rating {17}",
            gz.score.text, gz.bestScore.text, gz.textNewRekord.activeSelf ? "new record" : "best",
            string.Join(" ", panele.Where((n, i) => obiekty[i].activeSelf)), tytul.tytul[0].text,
            gz.glownaOsLaserow.eulerAngles.z, laser.laserSprite.enabled ? "alive" : "exploded",
            string.Join(", ", Kulki().Select(k => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.0} deg {3:0.00}", k.ramie, k.kolor == Kolor.zolty ? "yellow" : "green", k.kat, k.odleglosc))),
            muza, sfx, Kolor3(tloM.GetColor("_Color")), Kolor3(tloM.GetColor("_Color2")), UnityEngine.Object.FindObjectsOfType<ZniszPoCzasie>().Length,
            gwiazdki.gwiazdkiOn.Count(g => g.activeSelf), Wl(gwiazdki.panelGwiazdki), Wl(gwiazdki.panelDzieki), Wl(gwiazdki.buttonRateUs), PlayerPrefs.GetInt("dalGwiazdek"));
    }

    /// <summary>
    /// This reads the object's own flag, not activeInHierarchy.
    /// </summary>
    static string Wl(GameObject g) {
        return g.activeSelf ? "on" : "off";
    }
}

public static class Program {
    public static void Main(string[] args) {
        // The tick-count seed makes each run's randomness differ.
        Scena scena = new Scena(args, null, Environment.TickCount);
        Console.WriteLine(Scena.Komendy);
        // The first of these frames runs every Awake, then the pending Starts, so the first
        // printed state is already past setup.
        scena.Czekaj(1);
        Console.WriteLine(scena.Stan());
        string linia;
        // The loop ends on "quit" or when input ends; an unknown command prints usage and the loop
        // goes on.
        while ((linia = Console.ReadLine()) != null && scena.Wykonaj(linia)) {
            Console.WriteLine(scena.Stan());
        }
    }
}
