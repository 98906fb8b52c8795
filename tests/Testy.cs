/*
 * xUnit tests that build a Scena with its arguments, a prefs file and the value 3, drive it with
 * commands such as start, fire, wait and restart, let game time pass with Czekaj, and then assert
 * on panels, score, arms, balls, sounds and saved values. Uruchom, Graj, Przegraj and Traf are the
 * shared steps: launch and settle, start a round, lose a round, and aim and shoot at one colour.
 * Each test sets the field s to the scene it works on, and a test may relaunch over the same prefs
 * file to check what was saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/JOBS.md through the example's scene, played with its commands, then the
/// rules the jobs rest on. PlayerPrefs go to a file of the tests' own.
/// </summary>
public class Testy : IDisposable {
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own temp prefs file, which
    /// Dispose deletes; a record saved by one test never becomes another test's best score.
    /// </summary>
    string prefs = Path.Combine(Path.GetTempPath(), "testy-prefs-" + Guid.NewGuid() + ".txt");
    Scena s;

    public void Dispose() {
        File.Delete(prefs);
    }

    /// <summary>
    /// Every launch reuses the same prefs path, so values saved earlier in the test carry over. The
    /// 1.5 s wait is long enough for the start panel to reach full opacity, as the launch test
    /// checks.
    /// </summary>
    void Uruchom(params string[] args) {
        s = new Scena(args, prefs, 3);
        s.Czekaj(1.5f);
    }

    /// <summary>
    /// Parses the score label's text, so it throws if the label ever holds anything but an integer.
    /// </summary>
    int Wynik {
        get { return int.Parse(s.gz.score.text); }
    }

    /// <summary>
    /// The laser's z rotation in degrees, the angle that Traf compares with each ball's printed
    /// angle.
    /// </summary>
    float KatLasera {
        get { return s.gz.glownaOsLaserow.eulerAngles.z; }
    }

    /// <summary>
    /// The wait runs past the fade from the start panel to the game panel. In the start test, the
    /// start panel is still showing at 0.25 s and the game panel is showing at 0.6 s.
    /// </summary>
    void Graj() {
        s.Wykonaj("start");
        s.Czekaj(1);
    }

    /// <summary>
    /// Hitting green ends the round, and the extra second lets the game-over state settle before
    /// the caller acts.
    /// </summary>
    void Przegraj() {
        Graj();
        Traf(Kolor.zielony);
        s.Czekaj(1);
    }

    /// <summary>
    /// As a player: waits until the first ball on the laser's line, by the printed angles and
    /// distances, is of the given colour and at its arm's target, then holds the finger one frame,
    /// until that ball is gone or scores.
    /// </summary>
    Scena.Kulka Traf(Kolor kolor) {
        // This is the score before firing, so a change after a fire means the shot scored.
        int wynik = Wynik;
        // 6000 steps of 0.016 s give about 96 s of game time before giving up.
        for (int i = 0; i < 6000; i++) {
            double kat = KatLasera;
            // d is the ball's angle from the laser in radians, and odleglosc·sin d is its distance
            // off the laser's line. Balls within 0.35 of the line are ordered by largest
            // odleglosc·cos d first. For example, a ball 3 units out and 2° off lies about 0.105
            // off the line: it is a candidate, but it is not yet close enough to fire.
            var pierwsza = s.Kulki().Select(k => new { k, d = (k.kat - kat) * Math.PI / 180 })
                .Where(x => Math.Abs(x.k.odleglosc * Math.Sin(x.d)) < 0.35).OrderBy(x => -x.k.odleglosc * Math.Cos(x.d)).FirstOrDefault();
            // Fires only at a ball of the wanted colour that is more than 1.45 out and within 0.1
            // of the line; at distance 3, that is within about 1.9°.
            if (pierwsza != null && pierwsza.k.kolor == kolor && pierwsza.k.odleglosc > 1.45 && Math.Abs(pierwsza.k.odleglosc * Math.Sin(pierwsza.d)) < 0.1) {
                s.Wykonaj("fire 0.016");
                // A green hit ends the round without changing the score, so a ball whose
                // przeszkoda has become null is the other sign of a hit. A miss keeps aiming.
                if (Wynik != wynik || pierwsza.k.rp.przeszkoda == null) return pierwsza.k;
            }
            else s.Wykonaj("wait 0.016");
        }
        throw new Exception("no " + kolor + " ball came onto the laser's line");
    }

    /// <summary>
    /// Opacity of the panel's Image, which tells a finished fade (1) from one still running.
    /// </summary>
    float Alfa(GameObject panel) {
        return panel.GetComponent<UnityEngine.UI.Image>().color.a;
    }

    [Fact]
    public void Launch_PanelsOffThenStartFadesInWithTitleArmsAndBalls() {
        // Built without Uruchom's wait, so the first frame can be checked before any fade begins.
        s = new Scena(new string[0], prefs, 3);
        s.Czekaj(Scena.Klatka);
        Assert.DoesNotContain(new[] { s.panelStart, s.panelReStart, s.panelScore, s.panelOpcje, s.panelGra }, p => p.activeSelf);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(new[] { true, true, true, false, false }, s.gz.ramie.Take(5).Select(r => r.activeSelf));
        Assert.Equal(new[] { true, false }, s.gz.ramieWew.Take(2).Select(r => r.activeSelf));
        Assert.Equal(new[] { 0f, 120f, 240f }, s.gz.ramie.Take(3).Select(r => (float)Math.Round(r.transform.eulerAngles.z)));
        float kat = KatLasera;
        s.Czekaj(0.5f);
        // Sorting by arm name puts the inner arm w0 before z0 to z2, so Skip(1) below leaves the
        // three outer balls.
        var kulki = s.Kulki().OrderBy(k => k.ramie).ToList();
        Assert.Equal(new[] { "w0", "z0", "z1", "z2" }, kulki.Select(k => k.ramie));
        Assert.Equal(new[] { Kolor.zolty, Kolor.zolty, Kolor.zielony }, kulki.Skip(1).Select(k => k.kolor));
        // Half a second in, the obstacle is still growing and lies 1 to 2 units out; a second
        // later it is at full scale and 3 units out.
        Assert.InRange(kulki[1].rp.przeszkoda.transform.localScale.x, 0.1f, 0.9f);
        Assert.InRange(kulki[1].odleglosc, 1f, 2f);
        s.Czekaj(1);
        Assert.Equal(1f, kulki[1].rp.przeszkoda.transform.localScale.x);
        Assert.Equal(3f, s.Kulki().Single(k => k.ramie == "z1").odleglosc, 1);
        // The laser's angle has changed, so it turns even before a round starts.
        Assert.NotEqual(kat, KatLasera);
        Assert.True(s.panelStart.activeSelf);
        Assert.Equal(1f, Alfa(s.panelStart));
        Assert.NotEqual("", s.tytul.tytul[0].text);
        Assert.Equal(s.tytul.tytul[0].text, s.tytul.tytul[1].text);
        Assert.Equal("0", s.gz.bestScore.text);
    }

    [Fact]
    public void StartRound_FadesStartOutThenGameAndScoreInSecondTapIgnored() {
        Uruchom();
        s.Wykonaj("start");
        s.Czekaj(0.25f);
        Assert.True(s.panelStart.activeSelf);
        Assert.False(s.panelGra.activeSelf);
        // A second tap during the fade must change nothing; the panels below are checked 0.6 s
        // after the first tap.
        s.Wykonaj("start");
        s.Czekaj(0.35f);
        Assert.False(s.panelStart.activeSelf);
        Assert.False(s.panelOpcje.activeSelf);
        Assert.True(s.panelGra.activeSelf);
        Assert.True(s.panelScore.activeSelf);
        s.Czekaj(0.6f);
        Assert.Equal(1f, Alfa(s.panelScore));
    }

    [Fact]
    public void ShootYellow_PointSoundPlusNewBallAndSpeedUpOnePointABall() {
        Uruchom();
        Graj();
        float kat = KatLasera;
        s.Czekaj(Scena.Klatka);
        // Degrees turned in one frame. Adding 360 and taking % 360 handles the wrap at 0°: 1° then
        // 359° gives (1 − 359 + 360) % 360 = 2.
        float przed = (kat - KatLasera + 360) % 360;
        Scena.Kulka trafiona = Traf(Kolor.zolty);
        kat = KatLasera;
        s.Czekaj(Scena.Klatka);
        // After a yellow hit, the turn per frame must grow by more than 0.19/60 ≈ 0.0032 degrees.
        Assert.True((kat - KatLasera + 360) % 360 > przed + 0.19f / 60);
        Assert.Equal(1, Wynik);
        Assert.Equal(new[] { false, true, false }, s.gz.dziwekPunkt.Select(d => d.isPlaying));
        Assert.True(s.gz.animkaPunkty.GetBool("Plus"));
        // Firing again at once, before the ball is replaced, adds no point.
        s.Wykonaj("fire 0.08");
        Assert.Equal(1, Wynik);
        // About 0.23 s after the hit the arm is empty, and by about 0.33 s it has a ball again,
        // which matches the 0.29–0.35 s respawn measured in the green test.
        s.Czekaj(0.15f);
        Assert.False(s.gz.animkaPunkty.GetBool("Plus"));
        Assert.DoesNotContain(s.Kulki(), k => k.ramie == trafiona.ramie);
        s.Czekaj(0.1f);
        Assert.Contains(s.Kulki(), k => k.ramie == trafiona.ramie);
    }

    [Fact]
    public void GameOver_PanelsBallsBurstLaserExplodesRecordSavedOnlyWhenBeaten() {
        Uruchom();
        Graj();
        Traf(Kolor.zolty);
        Traf(Kolor.zielony);
        Assert.True(s.panelReStart.activeSelf);
        Assert.True(s.panelOpcje.activeSelf);
        Assert.False(s.panelGra.activeSelf);
        Assert.True(s.gz.audioGameOver.isPlaying);
        Assert.Equal("1", s.gz.bestScore.text);
        // Every ball has burst within 0.3 s of the game over; the laser sprite is still shown then
        // and is off by 0.6 s.
        s.Czekaj(0.3f);
        Assert.Empty(s.Kulki());
        Assert.True(s.laser.laserSprite.enabled);
        s.Czekaj(0.3f);
        Assert.False(s.laser.laserSprite.enabled);

        // A second round scoring 0 must leave the saved best at 1, and relaunching reads that 1
        // back from the prefs file.
        s.Wykonaj("restart");
        s.Czekaj(1.5f);
        Graj();
        Traf(Kolor.zielony);
        Assert.Equal("1", s.gz.bestScore.text);
        Uruchom();
        Assert.Equal("1", s.gz.bestScore.text);
    }

    [Fact]
    public void NewRecord_ShownThreeSecondsNeverOnFirstEverPoint() {
        Uruchom();
        Graj();
        Traf(Kolor.zolty);
        Assert.False(s.gz.textNewRekord.activeSelf);
        Traf(Kolor.zielony);
        s.Wykonaj("restart");
        s.Czekaj(1.5f);
        Graj();
        // In the second round, the first point only ties the saved best of 1 and shows nothing;
        // the second point passes it.
        Traf(Kolor.zolty);
        Assert.False(s.gz.textNewRekord.activeSelf);
        Traf(Kolor.zolty);
        Assert.True(s.gz.textNewRekord.activeSelf);
        Assert.False(s.gz.textBestScore.activeSelf);
        // The new-record text stays for 2.9 s and is gone by 3.1 s, with the best-score text
        // hidden in between.
        s.Czekaj(2.9f);
        Assert.True(s.gz.textNewRekord.activeSelf);
        s.Czekaj(0.2f);
        Assert.False(s.gz.textNewRekord.activeSelf);
        Assert.True(s.gz.textBestScore.activeSelf);
    }

    [Fact]
    public void GreenBalls_BurstWithinTwoToSixSecondsArmGetsNewBallQuotaKept() {
        // No start wait here, so ball lifetimes are measured from launch.
        s = new Scena(new string[0], prefs, 3);
        Dictionary<RodzicPrzeszkody, float> zielone = new Dictionary<RodzicPrzeszkody, float>();
        Dictionary<string, float> puste = new Dictionary<string, float>();
        int pekniete = 0;
        // 1800 single-frame steps.
        for (int j = 0; j < 60 * 30; j++) {
            List<Scena.Kulka> przed = s.Kulki();
            s.Czekaj(Scena.Klatka);
            // A ball once seen green whose obstacle has since been destroyed has burst. Its
            // lifetime, counted from when it was first seen green, must be 2 to 6 s, with 0.05 s
            // of slack for frame steps.
            foreach (Scena.Kulka k in przed.Where(k => zielone.ContainsKey(k.rp) && k.rp.przeszkoda == null)) {
                Assert.InRange(Time.time - zielone[k.rp], 2, 6.05f);
                puste[k.ramie] = Time.time;
                pekniete++;
            }
            List<Scena.Kulka> kulki = s.Kulki();
            foreach (Scena.Kulka k in kulki) {
                if (k.kolor == Kolor.zielony && !zielone.ContainsKey(k.rp)) zielone[k.rp] = Time.time;
                if (puste.ContainsKey(k.ramie)) {
                    // The arm's new ball must appear 0.29–0.35 s after the burst.
                    Assert.InRange(Time.time - puste[k.ramie], 0.29f, 0.35f);
                    puste.Remove(k.ramie);
                }
            }
            // Whenever all four balls are present, at least one must be green.
            if (kulki.Count == 4) Assert.Contains(kulki, k => k.kolor == Kolor.zielony);
        }
        // At least four bursts ensure that the timing checks above actually ran.
        Assert.True(pekniete >= 4);
    }

    [Fact]
    public void MoreArms_HeldUntilNoYellowGreensClearedRebuiltEvenly() {
        Uruchom();
        Graj();
        Traf(Kolor.zolty);
        Scena.Kulka druga = Traf(Kolor.zolty);
        // After the second point, the hit arm gets no new ball. The greens stay alive past their
        // 2–6 s lifetime until no yellow is left.
        s.Czekaj(1);
        Assert.DoesNotContain(s.Kulki(), k => k.ramie == druga.ramie);
        RodzicPrzeszkody[] zielone = s.Kulki().Where(k => k.kolor == Kolor.zielony).Select(k => k.rp).ToArray();
        s.Czekaj(6);
        Assert.All(zielone, z => Assert.True(z != null));
        while (s.Kulki().Any(k => k.kolor == Kolor.zolty)) Traf(Kolor.zolty);
        s.Czekaj(0.1f);
        Assert.Equal(4, s.gz.ramie.Count(r => r.activeSelf));
        float[] katy = s.gz.ramie.Take(4).Select(r => r.transform.eulerAngles.z).ToArray();
        // Neighbouring arms must be 90° apart to two decimal places, and the +360 and % 360 handle
        // the wrap from 270° back to 0°.
        for (int i = 1; i < 4; i++) Assert.Equal(90f, (katy[i] - katy[i - 1] + 360) % 360, 2);
        s.Czekaj(1);
        Assert.Equal(4, s.Kulki().Count(k => k.ramie.StartsWith("z")));

        // A respawn still pending when the board is rebuilt leaves the fresh ball on its arm.
        Uruchom("szybkoscDefaultLaserow=0", "szybkoscDefaultObracaniaPrzeszkod=0", "szybkoscDefaultObracaniaPrzeszkodWewnetrznych=0", "ileAktywnych=1");
        Graj();
        // With nothing turning, a single 0.2 s fire hits the still line twice and scores 2, while
        // the first respawn is still pending.
        s.Wykonaj("fire 0.2");
        Assert.Equal(2, Wynik);
        RodzicPrzeszkody z0 = s.Kulki().Single(k => k.ramie == "z0").rp;
        s.Czekaj(0.3f);
        // 0.3 s later, past the respawn delay, z0 still holds the same ball.
        Assert.True(z0 == s.Kulki().Single(k => k.ramie == "z0").rp);
    }

    [Fact]
    public void Restart_ResetsScoreSpeedsArmsAndFadesToStartWithNewBackground() {
        Uruchom();
        Graj();
        Traf(Kolor.zolty);
        Traf(Kolor.zolty);
        Traf(Kolor.zielony);
        s.Czekaj(1);
        // Background colour before the restart, kept to check that a new one is picked.
        Color tlo = s.tlo.GetComponent<Renderer>().material.GetColor("_Color");
        s.Wykonaj("restart");
        // The score and the arm count reset as soon as the restart command runs, with no wait.
        Assert.Equal("0", s.gz.score.text);
        Assert.Equal(3, s.gz.ramie.Count(r => r.activeSelf));
        float kat = KatLasera;
        s.Czekaj(1);
        // In the second after the restart, the laser turns 25° again.
        Assert.Equal(25f, (kat - KatLasera + 360) % 360, 1);
        Assert.False(s.panelReStart.activeSelf);
        Assert.True(s.panelStart.activeSelf);
        Assert.Equal(4, s.Kulki().Count);
        Assert.NotEqual(tlo, s.tlo.GetComponent<Renderer>().material.GetColor("_Color"));
    }

    [Fact]
    public void SoundOptions_MixerGroupsOffAndOn() {
        Uruchom();
        float db;
        s.Wykonaj("music off");
        // Before any game over, music off leaves MUZA unset, so GetFloat returns false.
        Assert.False(s.mixer.GetFloat("MUZA", out db));
        Przegraj();
        s.Wykonaj("music off");
        s.Wykonaj("sfx off");
        s.mixer.GetFloat("MUZA", out db);
        // -80 dB is the mixer's silent level and 0 dB is full volume.
        Assert.Equal(-80, db);
        s.mixer.GetFloat("SFX", out db);
        Assert.Equal(-80, db);
        s.Wykonaj("music on");
        s.Wykonaj("sfx on");
        s.mixer.GetFloat("MUZA", out db);
        Assert.Equal(0, db);
        s.mixer.GetFloat("SFX", out db);
        Assert.Equal(0, db);
    }

    [Fact]
    public void Rate_StarsLitConfirmSavesAndThanks() {
        Uruchom();
        Przegraj();
        // Stars chosen before the rating panel is opened light nothing.
        s.Wykonaj("stars 2");
        Assert.Equal(0, s.gwiazdki.gwiazdkiOn.Count(g => g.activeSelf));
        s.Wykonaj("rate");
        s.Wykonaj("stars 3");
        Assert.Equal(new[] { true, true, true, false, false }, s.gwiazdki.gwiazdkiOn.Select(g => g.activeSelf));
        Assert.Equal(new[] { false, false, false, true, true }, s.gwiazdki.gwiazdkiOff.Select(g => g.activeSelf));
        s.Wykonaj("ok");
        Assert.False(s.gwiazdki.panelGwiazdki.activeSelf);
        Assert.False(s.gwiazdki.buttonRateUs.activeSelf);
        Assert.True(s.gwiazdki.panelDzieki.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("dalGwiazdek"));
        Assert.Equal(556, PlayerPrefs.GetInt("czyWduszonoButton"));
    }

    [Fact]
    public void Ads_EveryFifthCallShowsBothNetworks() {
        Uruchom();
        Przegraj();
        // Console output is captured to count the ad calls, and the finally block restores it so
        // later tests print normally.
        TextWriter konsola = Console.Out;
        StringWriter wyjscie = new StringWriter();
        Console.SetOut(wyjscie);
        try {
            // With the game over before them, the fourth restart is the fifth call and the first
            // to print, one line per network; the next restart adds nothing.
            for (int i = 0; i < 3; i++) s.Wykonaj("restart");
            Assert.Equal("", wyjscie.ToString());
            s.Wykonaj("restart");
            string[] linie = wyjscie.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, linie.Length);
            Assert.Contains("AdMob", linie[0]);
            Assert.Contains("Chartboost", linie[1]);
            s.Wykonaj("restart");
            Assert.Equal(2, wyjscie.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
        }
        finally {
            Console.SetOut(konsola);
        }
    }

    [Fact]
    public void Background_ColorsBlendOverTime() {
        Uruchom();
        Material m = s.tlo.GetComponent<Renderer>().material;
        Assert.Equal("Custom/SpriteGradient", m.shader.name);
        // At launch the colour comes from one of the two palettes.
        Assert.Contains(m.GetColor("_Color"), s.tlo.kolory1.Concat(s.tlo.kolory2));
        Color[] kolory = new Color[25], kolory2 = new Color[25];
        for (int i = 0; i < 25; i++) {
            s.Czekaj(1);
            kolory[i] = m.GetColor("_Color");
            kolory2[i] = m.GetColor("_Color2");
        }
        // More than four distinct colours over 25 s show that both gradient ends keep changing.
        Assert.True(kolory.Distinct().Count() > 4);
        Assert.True(kolory2.Distinct().Count() > 4);

        // Back on the start panel the new colours are reached within one 5 s transition.
        Przegraj();
        s.Wykonaj("restart");
        // Six seconds covers the 5 s transition with a second to spare. A summed RGB difference
        // under 0.01 from any palette entry counts as reached.
        s.Czekaj(6);
        Color c = m.GetColor("_Color");
        Assert.Contains(s.tlo.kolory1.Concat(s.tlo.kolory2), k => Math.Abs(k.r - c.r) + Math.Abs(k.g - c.g) + Math.Abs(k.b - c.b) < 0.01f);

        // A slow frame while the first second is measured leaves no colour NaN.
        s = new Scena(new string[0], prefs, 3);
        // Two frames in, Engine.Frame(1) steps one long frame, and then 11 s more pass, so a NaN
        // would have reached both colours.
        s.Czekaj(2 * Scena.Klatka);
        Engine.Frame(1);
        s.Czekaj(11);
        m = s.tlo.GetComponent<Renderer>().material;
        Color c2 = m.GetColor("_Color2");
        c = m.GetColor("_Color");
        // NaN propagates through addition, so the sum of the six components catches a NaN in any
        // one of them.
        Assert.False(float.IsNaN(c.r + c.g + c.b + c2.r + c2.g + c2.b));
    }

    [Fact]
    public void Explosions_RemoveThemselvesAfterFiveSeconds() {
        Uruchom();
        Graj();
        // Explosions that already exist are left out, so only those from this hit are timed.
        ZniszPoCzasie[] dawne = UnityEngine.Object.FindObjectsOfType<ZniszPoCzasie>();
        Traf(Kolor.zolty);
        ZniszPoCzasie[] wybuchy = UnityEngine.Object.FindObjectsOfType<ZniszPoCzasie>().Except(dawne).ToArray();
        Assert.NotEmpty(wybuchy);
        // The explosions must still exist at 4.9 s and all be gone by 5.1 s.
        s.Czekaj(4.9f);
        Assert.Contains(wybuchy, w => w != null);
        s.Czekaj(0.2f);
        Assert.All(wybuchy, w => Assert.True(w == null));
    }

    [Fact]
    public void Invincibility_GreenHitRemovesBallWithoutPointRoundGoesOn() {
        // The laser stands still, so the green z2 comes onto its line at 8 s, just before its 8.1 s timer.
        s = new Scena(new[] { "niesmiertelnosc=true", "szybkoscDefaultLaserow=0" }, prefs, 3);
        RodzicPrzeszkody wzor = s.gz.kulka.GetComponent<RodzicPrzeszkody>();
        // Setting both bounds on the ball prefab before the 1.5 s wait fixes the lifetime of every
        // green that spawns.
        wzor.minCzasZniszczenia = wzor.maxCzasZNisszczenia = 8.1f;
        s.Czekaj(1.5f);
        Graj();
        Scena.Kulka zielona = Traf(Kolor.zielony);
        // The green is removed, yet the score stays 0 and the round goes on with the laser on.
        Assert.True(zielona.rp.przeszkoda == null);
        Assert.Equal(0, Wynik);
        Assert.False(s.panelReStart.activeSelf);
        Assert.True(s.panelGra.activeSelf);
        Assert.True(s.laser.laserSprite.enabled);
        s.Czekaj(0.35f);
        RodzicPrzeszkody nowa = s.Kulki().Single(k => k.ramie == zielona.ramie).rp;
        // 0.6 s later it is still the same ball, so the hit caused only one respawn.
        s.Czekaj(0.6f);
        Assert.True(nowa == s.Kulki().Single(k => k.ramie == zielona.ramie).rp);
    }

    [Fact]
    public void ClearSavedData_WipesBestScoreAndRatingAtLaunch() {
        Uruchom();
        Graj();
        Traf(Kolor.zolty);
        Traf(Kolor.zielony);
        s.Czekaj(1);
        s.Wykonaj("rate");
        s.Wykonaj("stars 4");
        s.Wykonaj("ok");
        Uruchom();
        Assert.Equal("1", s.gz.bestScore.text);
        // Relaunching with the clear flag wipes both the best score and the stored rating at
        // launch.
        Uruchom("czyKasowacPlayerPrefsy=true");
        Assert.Equal("0", s.gz.bestScore.text);
        Assert.Equal(0, PlayerPrefs.GetInt("dalGwiazdek"));
    }

    [Fact]
    public void GraceTime_HitOnANewBallIgnored() {
        // With the laser and arms still, the first fire hits the ball already on the line.
        Uruchom("szybkoscDefaultLaserow=0", "szybkoscDefaultObracaniaPrzeszkod=0");
        Graj();
        s.Wykonaj("fire 0.016");
        Assert.Equal(1, Wynik);
        // That is 0.3 s for the respawn plus 0.6 s more; a fire then on the new ball at the same
        // spot must not score, end the round or remove it.
        s.Czekaj(0.3f + 0.6f);
        Scena.Kulka nowa = s.Kulki().Single(k => k.ramie == "z0");
        s.Wykonaj("fire 0.016");
        Assert.Equal(1, Wynik);
        Assert.False(s.panelReStart.activeSelf);
        Assert.True(nowa.rp.przeszkoda != null);
    }
}
