/*
 * Runs a round of the game: it places obstacles on evenly spaced arms of an outer and an inner
 * ring, moves and spins them each frame, counts points and ends or restarts the round.
 * ZrobPrzeszkode spawns the obstacles. StartPattern calls it directly, and a NowaPrzeszkoda
 * coroutine calls it 0.3 s after GenerujKolejnaPrzeszkode counts an obstacle as gone. At a score
 * milestone an arm is added and spawning stops; once no yellow obstacles remain the greens are
 * blown up, and when ileJestKulek reaches zero Update rebuilds the pattern. The counters
 * ileJestKulek, ileZoltych and ileZielonych tie spawning and removal together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
public class GlownyZarzadca : MonoBehaviour {

    /// <summary>
    /// Default rotation speeds in degrees per second, restored by OdPoczatku. The laser axis turns
    /// opposite to its value's sign, and the negative inner default makes the inner ring turn the
    /// other way from the outer one.
    /// </summary>
    public float szybkoscDefaultLaserow = 25;
    public float szybkoscDefaultObracaniaPrzeszkod = 15;
    public float szybkoscDefaultObracaniaPrzeszkodWewnetrznych = -15;
    /// <summary>
    /// Outer arms in use at the start of a round; milestones raise it during play and OdPoczatku
    /// restores it from ileAktywnychStart. It is also the divisor for arm spacing in UstawRamiona.
    /// </summary>
    [Range( 1 , 8)]public int ileAktywnych = 3;
    [Range(1, 5)] public int ileAktywnychWew = 1;
        public Wygaszanie w;
    public AudioMixer mixer;

    public GameObject kulka;
    public bool czyKasowacPlayerPrefsy;
    public bool niesmiertelnosc;
    /// <summary>
    /// Score thresholds for adding an outer arm, checked one at a time in order through the dodano
    /// index; with {5, 12} and 3 starting arms, a fourth arm comes once 5 obstacles are destroyed
    /// and a fifth at 12.
    /// </summary>
    [Header("Liczyc od zera, kazde pole. ")]public int [] PoIluPunktachDodacRamie;
    /// <summary>
    /// Same thresholds for the inner ring, tracked by dodanoWew.
    /// </summary>
    public int[] PoIluPunktachDodacRamieWew;
    public AudioSource audioGameOver;

    public Transform glownaOsLaserow;
    public Transform glownaOsPatternow;

    public Transform glownaOsPatternowWew;
    public GameObject [] ramie;
    public GameObject[] ramieWew;
    /// <summary>
    /// Per-arm target transforms taken from the PobierzTransform child of each arm; obstacles slide
    /// toward these.
    /// </summary>
    private Transform [] celeT;
    private Transform[] celeTwew;
    public Laser laser;
    /// <summary>
    /// World units per second at which an obstacle moves toward its arm target.
    /// </summary>
    private float szybkosc = 3;
    /// <summary>
    /// Obstacle currently assigned to each arm slot, or null; StartPattern reallocates these.
    /// </summary>
    private Transform [] przeszkodyT;
    private Transform[] przeszkodyTwew;
    private int ilePrzeszkodZniszczono;
    public Text score;
    public Text bestScore;
    /// <summary>
    /// PlayerPrefs key of the saved best score.
    /// </summary>
    private string bs = "bestScore";
    private float szybkoscObrotuLaserow;
    private float szybkoscObracaniPrzeszkoda;
    private float szybkoscObracaniPrzeszkodaWew;

    /// <summary>
    /// When true, each yellow obstacle's spin is negated half the time; the magnitude is drawn
    /// between min and max in degrees per second.
    /// </summary>
    public bool zoltyObrotyLewoPrawo = true;
    public float zoltyPredkoscMin = 20;
    public float zoltyPredkoscMax = 100;

    public bool zielonyObrotyLewoPrawo = true;
    public float zielonyPredkoscMin = 100;
    public float zielonyPredkoscMax = 200;

    public AudioSource[] dziwekPunkt;
    private int ktoryDziwkPkt;
    public Animator animkaPunkty;
    /// <summary>
    /// Coroutine enumerators, one per arm, kept so ZatrzymajKorutyny can stop the same instance
    /// that was started.
    /// </summary>
    private IEnumerator[] nowa;
    private IEnumerator[] nowaWew;
    public GameObject textBestScore, textNewRekord;
    /// <summary>
    /// Best score cached at round start, used to spot the first point that beats it.
    /// </summary>
    private int najlepszyWynik;
    private int ileAktywnychStart;
    private int ileAktywnychStartWew;
    /// <summary>
    /// How many entries of each milestone array have been used so far.
    /// </summary>
    int dodano;
    int dodanoWew;

    /// <summary>
    /// Live obstacle counts, raised in ZrobPrzeszkode and lowered in GenerujKolejnaPrzeszkode; a
    /// total of zero makes Update start a new pattern.
    /// </summary>
    int ileJestKulek;
    int ileZielonych;
    int ileZoltych;

    /// <summary>
    /// Spin rate per arm slot in degrees per second, applied in Update.
    /// </summary>
    private float[] krec;
    private float[] krecWew;

    /// <summary>
    /// Allocates the per-arm arrays, sized to the arm arrays, before Start fills them. It also
    /// remembers the initial arm counts so that OdPoczatku can restore them after milestones have
    /// raised them.
    /// </summary>
    void Awake() {
        if (czyKasowacPlayerPrefsy) {
            PlayerPrefs.DeleteAll();
        }
        w.ZgasWszystkiePanele();
        ileAktywnychStart = ileAktywnych;
        ileAktywnychStartWew = ileAktywnychWew;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        nowa = new IEnumerator[ramie.Length];
        nowaWew = new IEnumerator[ramieWew.Length];
        celeT = new Transform[ramie.Length];
        celeTwew = new Transform[ramieWew.Length];

        krec = new float[ramie.Length];
        krecWew = new float[ramieWew.Length];
    }

    void Start() {
        ktoryDziwkPkt = 0;
        UstawRamiona();
        UstawRamionaWew();

        for (int i = 0; i < ramie.Length; i++) {
            // Each arm needs a PobierzTransform in its children, otherwise GetComponentInChildren
            // returns null and this line throws.
            celeT[i] = ramie[i].GetComponentInChildren<PobierzTransform>().GetTransform();
        }

        for (int i = 0; i < ramieWew.Length; i++) {
            celeTwew[i] = ramieWew[i].GetComponentInChildren<PobierzTransform>().GetTransform();
        }
        for (int i = 0; i < ramie.Length; i++) {
            if (i < ileAktywnych) {
                nowa[i] = NowaPrzeszkoda(i, KtoryKrag.zewnetrzny);   
            }
        }


        for (int i = 0; i < ramieWew.Length; i++) {
            if (i < ileAktywnychWew) {
                nowaWew[i] = NowaPrzeszkoda(i ,KtoryKrag.wewnetrzny);
            }
        }
        OdPoczatku();
    }

    /// <summary>
    /// Shows the first ileAktywnych arms and spreads them evenly. The angle uses integer division:
    /// 3 arms sit at 0, 120 and 240 degrees, while with 7 arms 360/7 gives 51, so they sit at 0, 51
    /// and so on up to 306. Fresh enumerators are made because a finished C# iterator cannot be run
    /// again.
    /// </summary>
    void UstawRamiona() {
        for (int i = 0; i < ramie.Length; i++) {
            ramie[i].SetActive(i < ileAktywnych);
            ramie[i].transform.eulerAngles = new Vector3(0, 0, (360/ ileAktywnych)*i);
            if (i < ileAktywnych) {
                nowa[i] = NowaPrzeszkoda(i, KtoryKrag.zewnetrzny);
            }
        }
    }

    void UstawRamionaWew() {
        for (int i = 0; i < ramieWew.Length; i++) {
            ramieWew[i].SetActive(i < ileAktywnychWew);
            ramieWew[i].transform.eulerAngles = new Vector3(0, 0, (360 / ileAktywnychWew) * i);
            if (i < ileAktywnychWew) {
                nowaWew[i] = NowaPrzeszkoda(i, KtoryKrag.wewnetrzny);
            }
        }
    }

    public bool GetNiesmiertelnosc() {
       
        return niesmiertelnosc;
    }

    bool gameOver;
    /// <summary>
    /// Resets the UI, laser, time scale, speeds, score and arm counts for a new round, then builds
    /// the first pattern. The best score is cached here, so DajPunktZaZniszczeniePrzeszkody
    /// compares against the value from before this round.
    /// </summary>
    public void OdPoczatku() {
        w.AkcjaStartFalse();
        w.WlaczPanelStart();
        animkaPunkty.SetBool("Plus", false);
        gameOver = false;
        dodano = 0;
        dodanoWew = 0;

        // Arm counts must be restored before StartPattern, which lays out arms and spawns from
        // them.
        ileAktywnych = ileAktywnychStart;
        ileAktywnychWew = ileAktywnychStartWew;

        najlepszyWynik = PlayerPrefs.GetInt(bs);
        WylaczNowyRekord(true);
        laser.SetSmierc(false);
        laser.ZgasStrzal();
        Time.timeScale = 1;
        szybkoscObracaniPrzeszkoda = szybkoscDefaultObracaniaPrzeszkod;
        szybkoscObracaniPrzeszkodaWew = szybkoscDefaultObracaniaPrzeszkodWewnetrznych;
        szybkoscObrotuLaserow = szybkoscDefaultLaserow;
        ilePrzeszkodZniszczono = 0;
        UstawScore(ilePrzeszkodZniszczono);
        UstawBestScore();
        StartPattern();
    }

    /// <summary>
    /// Clears the board and spawns one obstacle per active arm on both rings. Coroutines are
    /// stopped before UstawRamiona replaces the enumerators in nowa and nowaWew; stopping
    /// afterwards would target the new, unstarted ones. wstrzymajNowe is cleared before spawning
    /// because ZrobPrzeszkode returns early while it is set.
    /// </summary>
    private void StartPattern() {
        rozwalZielone = false;
        ileJestKulek = 0;
        ileZielonych = 0;
        ileZoltych = 0;
        ZatrzymajKorutyny();
        UstawRamiona();
        UstawRamionaWew();
        wstrzymajNowe = false;
        // Every obstacle parent left in the scene is destroyed before the slot arrays are
        // replaced.
        RodzicPrzeszkody[] zniszcz = FindObjectsOfType<RodzicPrzeszkody>();
        for (int i = 0; i < zniszcz.Length; i++) {
            zniszcz[i].ZniszczMnieNatychmiast();
        }
        przeszkodyT = new Transform[celeT.Length];
        for (int i = 0; i < celeT.Length; i++) {

            if(i< ileAktywnych)
                ZrobPrzeszkode(i, KtoryKrag.zewnetrzny);
        }

        przeszkodyTwew = new Transform[celeTwew.Length];
        for (int i = 0; i < celeTwew.Length; i++) {
            if (i < ileAktywnychWew)
                ZrobPrzeszkode(i, KtoryKrag.wewnetrzny);
        }
    }


    /// <summary>
    /// Instantiates one obstacle at this object's position, picks its colour and spin, and stores
    /// it in the arm slot, destroying any obstacle already there. It does nothing while
    /// wstrzymajNowe is set, and counts the obstacle only if the prefab has a RodzicPrzeszkody.
    /// </summary>
    void ZrobPrzeszkode(int nrRamienia, KtoryKrag kk) {
        if(wstrzymajNowe)
            return;
        GameObject nowaKulka = (GameObject)Instantiate(kulka, transform.position, Quaternion.identity);
        if (nowaKulka != null) {
            RodzicPrzeszkody rp = nowaKulka.GetComponent<RodzicPrzeszkody>();
            if (rp != null) {
                ileJestKulek++;
                rp.SetPattern(this, nrRamienia, kk);
                // x is 0, 1 or 2 and only 0 means yellow, so an unforced pick is yellow one time
                // in three. Yellow is forced while fewer than two exist or while yellows number
                // fewer than a third of all obstacles (rounded down). Otherwise green is forced by
                // the same third rule. Trace from empty: spawn 1 (0 yellows) and spawn 2 (1
                // yellow) are yellow. At spawn 3, ileJestKulek 3 gives 1, which is not above 2
                // yellows but is above 0 greens, so it is green.
                int x = Random.Range(0, 3);
                if (ileZoltych < 2 || Mathf.FloorToInt(ileJestKulek / 3f) > ileZoltych) {
                    x = 0;
                }
                else if (Mathf.FloorToInt(ileJestKulek / 3f) > ileZielonych) {
                    x = 1;
                }

                float _krec = 0;
                if (x == 0) {
                    rp.SetKolor(Kolor.zolty);
                    ileZoltych++;
                    _krec = Random.Range(zoltyPredkoscMin, zoltyPredkoscMax);
                    if (zoltyObrotyLewoPrawo) {
                        if (Random.Range(0, 2) == 0) {
                            _krec *= -1;
                        }
                    }
                }
                else {
                    ileZielonych++;
                    rp.SetKolor(Kolor.zielony);
                    _krec = Random.Range(zielonyPredkoscMin, zielonyPredkoscMax);
                    if (zielonyObrotyLewoPrawo) {
                        if (Random.Range(0, 2) == 0) {
                            _krec *= -1;
                        }
                    }
                }

                if (kk == KtoryKrag.zewnetrzny) {
                    // The previous occupant of this slot is destroyed immediately so the slot ends
                    // up holding only the new obstacle.
                    if (przeszkodyT[nrRamienia] != null) {
                        RodzicPrzeszkody rpInne = przeszkodyT[nrRamienia].GetComponent<RodzicPrzeszkody>();
                        if (rpInne != null) {
                            rpInne.ZniszczMnieNatychmiast();
                        }
                    }
                    przeszkodyT[nrRamienia] = nowaKulka.transform;
                    // Parented to this object rather than to the arm; Update steers it toward the
                    // arm target each frame.
                    przeszkodyT[nrRamienia].parent = transform;
                    krec[nrRamienia] = _krec;
                }else if (kk == KtoryKrag.wewnetrzny) {
                    if (przeszkodyTwew[nrRamienia] != null) {
                        RodzicPrzeszkody rpInne = przeszkodyTwew[nrRamienia].GetComponent<RodzicPrzeszkody>();
                        if (rpInne != null) {
                            rpInne.ZniszczMnieNatychmiast();
                        }
                    }
                    przeszkodyTwew[nrRamienia] = nowaKulka.transform;
                    przeszkodyTwew[nrRamienia].parent = transform;
                    krecWew[nrRamienia] = _krec;
                }

            }
        }
    }

    /// <summary>
    /// Stops pending spawn coroutines, but only for indices below the current active counts.
    /// </summary>
    void ZatrzymajKorutyny() {
        for (int i = 0; i < nowa.Length; i++) {
            if (i < ileAktywnych) {
                if (nowa[i] != null) {
                    StopCoroutine(nowa[i]);
                }
            }
        }
        for (int i = 0; i < nowaWew.Length; i++) {
            if (i < ileAktywnychWew) {
                if (nowaWew[i] != null) {
                    StopCoroutine(nowaWew[i]);
                }
            }
        }
    }

    /// <summary>
    /// Moves each obstacle toward its arm target at szybkosc units per second and spins it at its
    /// own rate, then turns the two pattern axes and the laser axis. Time.smoothDeltaTime is used,
    /// so motion follows a smoothed frame time.
    /// </summary>
    void Update () {
        //obracam przeszkodami
        if (przeszkodyT != null) {
            if (przeszkodyT.Length > 0) {
                for (int i = 0; i < przeszkodyT.Length; i++) {
                    if (przeszkodyT[i] != null) {
                        // MoveTowards never overshoots; at 3 units per second and 60 frames a step
                        // is about 0.05 units, and once there the obstacle keeps following the
                        // target.
                        przeszkodyT[i].position = Vector2.MoveTowards(przeszkodyT[i].position, celeT[i].position, Time.smoothDeltaTime * szybkosc);
                        przeszkodyT[i].Rotate(Vector3.forward * Time.smoothDeltaTime * krec[i]);
                    }
                }
            }
        }
        if (przeszkodyTwew != null) {
            if (przeszkodyTwew.Length > 0) {
                for (int i = 0; i < przeszkodyTwew.Length; i++) {
                    if (przeszkodyTwew[i] != null) {
                        przeszkodyTwew[i].position = Vector2.MoveTowards(przeszkodyTwew[i].position, celeTwew[i].position, Time.smoothDeltaTime * szybkosc);
                        przeszkodyTwew[i].Rotate(Vector3.forward * Time.smoothDeltaTime * krecWew[i]);
                    }
                }
            }
        }

        glownaOsPatternowWew.Rotate(Vector3.forward * Time.smoothDeltaTime * szybkoscObracaniPrzeszkodaWew);
        glownaOsPatternow.Rotate(Vector3.forward * Time.smoothDeltaTime * szybkoscObracaniPrzeszkoda);
        // Negated so the laser axis turns against the sign of szybkoscObrotuLaserow.
        glownaOsLaserow.Rotate(Vector3.forward * Time.smoothDeltaTime * -szybkoscObrotuLaserow);
        // An empty board starts the next pattern; this is also how the board refills after a
        // milestone, with the raised arm counts.
        if (ileJestKulek == 0) {
            StartPattern();
        }
        // After a milestone, once every yellow obstacle is gone, the greens are cleared;
        // rozwalZielone stops this from repeating on later frames.
        if (wstrzymajNowe && ileZoltych == 0 && !rozwalZielone) {
            RozwalZielone();
        }
    }

    /// <summary>
    /// Stops pending spawns and calls RozwalPrzedCzasem on every Przeszkoda in the scene, which
    /// notifies its parent with false and destroys it.
    /// </summary>
    private void RozwalZielone() {
        ZatrzymajKorutyny();
        rozwalZielone = true;
        Przeszkoda[] rz = FindObjectsOfType<Przeszkoda>();
        for (int i = 0; i < rz.Length; i++) {
            rz[i].RozwalPrzedCzasem();
        }
    }
    /// <summary>
    /// Runs once per counted removal: the laser axis gains 0.2 and each ring 0.1 degrees per
    /// second. The inner value is lowered because its default is negative, so its magnitude grows
    /// too. After 50 removals the laser axis runs at 35 instead of 25.
    /// </summary>
    private void Przyspiesz() {
         szybkoscObrotuLaserow += 0.2f;
         szybkoscObracaniPrzeszkoda += 0.1f;
        szybkoscObracaniPrzeszkodaWew -= 0.1f;
    }

    bool rozwalZielone, wstrzymajNowe;
    /// <summary>
    /// After an obstacle leaves, updates the counters and checks the next milestone of each ring.
    /// It then either holds all obstacles or queues a replacement on the same arm 0.3 s later.
    /// Ignored after game over. At most one milestone per ring is used per call.
    /// </summary>
    public void GenerujKolejnaPrzeszkode(int ktoreRamie, KtoryKrag kk, Kolor jakiKolorZostalZNiszczony) {
        if (gameOver) {
            return;
        }
        ileJestKulek--;
        if (jakiKolorZostalZNiszczony == Kolor.zolty) {
            ileZoltych--;
        }
        else {
            ileZielonych--;
        }
        // ilePrzeszkodZniszczono is the score raised by DajPunktZaZniszczeniePrzeszkody; with
        // thresholds {5, 12} and dodano 0, the first call at score 5 or more raises ileAktywnych
        // from 3 to 4, capped at the number of targets.
        if (dodano < PoIluPunktachDodacRamie.Length && ilePrzeszkodZniszczono >= PoIluPunktachDodacRamie[dodano]) {
            dodano++;
            if (ileAktywnych < celeT.Length) {
                ileAktywnych++;
            }
            // wstrzymajNowe stays set until StartPattern, so later removals in this phase queue no
            // replacement.
            wstrzymajNowe = true;
        }
        if(dodanoWew < PoIluPunktachDodacRamieWew.Length && ilePrzeszkodZniszczono >= PoIluPunktachDodacRamieWew[dodanoWew]) {
            dodanoWew++;
            if (ileAktywnychWew < celeTwew.Length) {
                ileAktywnychWew++;
            }
            wstrzymajNowe = true;
        }
   
        if (wstrzymajNowe) {
            RodzicPrzeszkody[] przeszkody = FindObjectsOfType<RodzicPrzeszkody>();
            for (int i = 0; i < przeszkody.Length; i++) {
                if (przeszkody[i] != null) {
                    przeszkody[i].WstrzymajZniszczenie();
                }

            }
        }
        else {
            // A new enumerator is made for each replacement, since the previous one for this arm
            // has already run.
            if (kk == KtoryKrag.zewnetrzny) {
                if (ktoreRamie < nowa.Length) {
                    nowa[ktoreRamie] = NowaPrzeszkoda(ktoreRamie, kk);
                }
                StartCoroutine(nowa[ktoreRamie]);
            } else if (kk == KtoryKrag.wewnetrzny) {
                if (ktoreRamie < nowaWew.Length) {
                    nowaWew[ktoreRamie] = NowaPrzeszkoda(ktoreRamie, kk);
                }
                StartCoroutine(nowaWew[ktoreRamie]);
            }
            
        }
        // The speed-up applies to every removal, including those during a milestone pause.
        Przyspiesz();
    }

    /// <summary>
    /// Ends the round: shows the restart panel and blocks further bookkeeping through gameOver. It
    /// passes 0.2 to ZniszczGameOver on every obstacle parent, marks the laser dead and stores the
    /// score only if it beats the saved best.
    /// </summary>
    public void GameOver() {
        w.WlaczPanelReStart();
        gameOver = true;
        ZatrzymajKorutyny();
        RodzicPrzeszkody[] zniszcz = FindObjectsOfType<RodzicPrzeszkody>();
        for (int i = 0; i < zniszcz.Length; i++) {
            if (zniszcz[i] != null) {
                zniszcz[i].ZniszczGameOver(.2f);
            }
        }
        int best = PlayerPrefs.GetInt(bs);
        laser.SetSmierc(true);
        audioGameOver.Play();
        if (best < ilePrzeszkodZniszczono) {
            PlayerPrefs.SetInt(bs, ilePrzeszkodZniszczono);
        }
        UstawBestScore();
    }

    /// <summary>
    /// Plays the next point sound in round-robin order; the index is advanced before playing, so
    /// with three sounds the order is 1, 2, 0, 1. It also raises the score and sets the Plus
    /// animator flag, which AnimFalse clears 0.2 real seconds later.
    /// </summary>
    public void DajPunktZaZniszczeniePrzeszkody() {
        animkaPunkty.SetBool("Plus", true);
        ktoryDziwkPkt = ktoryDziwkPkt + 1 >= dziwekPunkt.Length ? 0 : ktoryDziwkPkt + 1;
        dziwekPunkt[ktoryDziwkPkt].Play();
        ilePrzeszkodZniszczono++;
        UstawScore(ilePrzeszkodZniszczono);
        StartCoroutine(AnimFalse());
        // Fires on the first point that beats the cached best: a best of 7 triggers at 8. The
        // check for more than 1 stops it on the first point when nothing is saved, since GetInt
        // then returns 0.
        if (najlepszyWynik + 1 == ilePrzeszkodZniszczono && ilePrzeszkodZniszczono > 1) {
            StartCoroutine(NowyRekord());
        }

    }

    /// <summary>
    /// true shows the best-score label and hides the new-record label; false does the reverse.
    /// </summary>
    void WylaczNowyRekord(bool wyl = true) {
        textBestScore.SetActive(wyl);
        textNewRekord.SetActive(!wyl);
    }

    void UstawScore(int ile) {
        score.text = ile.ToString();
    }

    void UstawBestScore() {
        bestScore.text = PlayerPrefs.GetInt(bs).ToString();
    }

    /// <summary>
    /// Real-time wait, so the 3 s banner ignores Time.timeScale.
    /// </summary>
    IEnumerator NowyRekord() {
        WylaczNowyRekord(false);
        yield return new WaitForSecondsRealtime(3);
        WylaczNowyRekord();
    }

    IEnumerator AnimFalse() {
        yield return new WaitForSecondsRealtime(0.2f);
        animkaPunkty.SetBool("Plus" , false);
    }

    /// <summary>
    /// Scaled-time wait of 0.3 s before spawning into the given arm, so it stalls while
    /// Time.timeScale is 0.
    /// </summary>
    IEnumerator NowaPrzeszkoda(int ktoreRamie, KtoryKrag ktoryKrag) {
        yield return new WaitForSeconds(0.3f);
        ZrobPrzeszkode(ktoreRamie, ktoryKrag);
    }

    /// <summary>
    /// Sets the exposed mixer parameter to -80 dB, treated as mute; the matching methods restore 0
    /// dB, unity gain.
    /// </summary>
    public void SciszMuze() {
        mixer.SetFloat("MUZA", -80);
    }

    public void ZglosnijMuze() {
        mixer.SetFloat("MUZA", 0);
    }


    public void SciszSFX() {
        mixer.SetFloat("SFX", -80);
    }

    public void ZglosnijSFX() {
        mixer.SetFloat("SFX", 0);
    }

}
