/*
 * Runs fade transitions between a start panel, a restart panel, an options panel and a score
 * panel, and switches a game panel on and off. The public methods only force alphas and choose a
 * fade state per panel. Update then moves every panel one step per frame, and each finished fade
 * may show or hide panels and start the next fade. A start panel fade-out leads to the game panel
 * and a score fade-in, and a score fade-out leads to a fresh start panel fade-in. Three bool flags
 * make repeated calls do nothing while a transition is under way.
 */
using UnityEngine;
using UnityEngine.UI;

public enum AkcjaKolory
{
    zgas,
    nic,
    rozjasnij,
    koniecRozjasniania,
    koniecGaszenia
}
public class Wygaszanie : MonoBehaviour {
    public ZmienGradient zg;    
    public GameObject PanelStartowy, PanelReStartowy,PanelScore,PanelOpcje,PanelGra;
    /// <summary>
    /// Fade rates in alpha per second for each panel and direction; a full fade lasts 1 / rate
    /// seconds, so the default 2 gives half a second.
    /// </summary>
    public float szybkoscRozjasnianiaStart=2, szybkoscSciemnianiaStart=2, szybkoscRozjasnianiaScore=2, szybkoscSciemnianiaScore=2, szybkoscRozjasnianiaReStart=2, szybkoscSciemnianiaReStart=2, szybkoscRozjasnianiaOpcje=2, szybkoscSciemnianiaOpcje=2;
    /// <summary>
    /// Filled once in Start and reused every frame; each holds the panel's own components and its
    /// children's.
    /// </summary>
    private Text[] txPanelStartowy, txPanelReStartowy,txPanelOpcje,txPanelScore;
    private Image[] imPanelStartowy, imPanelReStartowy, imPanelOpcje, imPanelScore;
    /// <summary>
    /// Per-panel fade state: zgas and rozjasnij step alpha each frame, the two koniec values mark a
    /// finished fade for exactly one Update, and nic is idle.
    /// </summary>
    private AkcjaKolory akcjaStartowy = AkcjaKolory.nic;
    private AkcjaKolory akcjaReStartowy = AkcjaKolory.nic;
    private AkcjaKolory akcjaOpcje = AkcjaKolory.nic;
    private AkcjaKolory akcjaScore = AkcjaKolory.nic;
    /// <summary>
    /// Make WlaczPanelStart, WlaczPanelReStart and WylaczPanelStartWlaczGra ignore repeat calls
    /// until a later fade step or AkcjaStartFalse clears them.
    /// </summary>
    private bool akcjaStart=false;
    private bool akcjaReStart = false;
    private bool akcjaGra = false;
    // Use this for initialization
    void Start () {
        // includeInactive is not passed, so only components on active objects are collected; a
        // panel whose children are inactive now has nothing to fade later.
        txPanelStartowy = PanelStartowy.GetComponentsInChildren<Text>();
        txPanelReStartowy = PanelReStartowy.GetComponentsInChildren<Text>();
        txPanelScore = PanelScore.GetComponentsInChildren<Text>();
        txPanelOpcje = PanelOpcje.GetComponentsInChildren<Text>();
        imPanelStartowy = PanelStartowy.GetComponentsInChildren<Image>();
        imPanelReStartowy = PanelReStartowy.GetComponentsInChildren<Image>();
        imPanelScore = PanelScore.GetComponentsInChildren<Image>();
        imPanelOpcje = PanelOpcje.GetComponentsInChildren<Image>();
    }
	/// <summary>
	/// Hides all five panels at once without touching alphas or fade states, so a fade still
	/// running continues and its end step can reactivate panels.
	/// </summary>
	public void ZgasWszystkiePanele()
    {
        PanelStartowy.SetActive(false);
        PanelReStartowy.SetActive(false);
        PanelScore.SetActive(false);
        PanelOpcje.SetActive(false);
        PanelGra.SetActive(false);
    }
    /// <summary>
    /// Clears the start guard directly; otherwise it is only cleared when the score panel finishes
    /// fading in.
    /// </summary>
    public void AkcjaStartFalse()
    {
        akcjaStart = false;
    }
    /// <summary>
    /// Leaves play for the start screen: score and restart panels fade out, and the score end step
    /// then brings in the start panel.
    /// </summary>
    public void WlaczPanelStart()
    {
        if (akcjaStart)
        {
            return;
        }
        // Both panels are forced to full alpha first, so the fade-out always starts from fully
        // visible even if an earlier fade stopped halfway.
        akcjaStart = true;
        ZrobKolorZeroLubjedenImage(1f, imPanelScore);
        ZrobKolorZeroLubjedenText(1f, txPanelScore);
        akcjaScore = AkcjaKolory.zgas;
        ZrobKolorZeroLubjedenImage(1f, imPanelReStartowy);
        ZrobKolorZeroLubjedenText(1f, txPanelReStartowy);
        akcjaReStartowy = AkcjaKolory.zgas;
    }
    public void WlaczPanelReStart()
    {
        if(akcjaReStart)
        {
            return;
        }
        // Cleared only when the start panel finishes fading out, i.e. when the next game starts.
        akcjaReStart = true;
        PanelGra.SetActive(false);
        // Restart and options start fully transparent and are activated in the same call, so they
        // appear by fading in from nothing.
        ZrobKolorZeroLubjedenImage(0, imPanelReStartowy);
        ZrobKolorZeroLubjedenText(0, txPanelReStartowy);
        akcjaReStartowy = AkcjaKolory.rozjasnij;
        PanelReStartowy.SetActive(true);
        PanelOpcje.SetActive(true);
        ZrobKolorZeroLubjedenImage(0f, imPanelOpcje);
        ZrobKolorZeroLubjedenText(0f, txPanelOpcje);
        akcjaOpcje = AkcjaKolory.rozjasnij;
    }
    public void WylaczPanelStartWlaczGra()
    {
        if (akcjaGra)
        {
            return;
        }
        // Cleared when the start panel finishes fading out, so a game can be started once per pass
        // through the start screen.
        akcjaGra = true;
        ZrobKolorZeroLubjedenImage(1f, imPanelStartowy);
        ZrobKolorZeroLubjedenText(1f, txPanelStartowy);
        akcjaStartowy = AkcjaKolory.zgas;
        // Options fade out alongside the start panel; only the start panel's end step goes on to
        // show the game panel.
        ZrobKolorZeroLubjedenImage(1f, imPanelOpcje);
        ZrobKolorZeroLubjedenText(1f, txPanelOpcje);
        akcjaOpcje = AkcjaKolory.zgas;
    }
    /// <summary>
    /// Runs the four panel state machines in a fixed order: options, restart, score, start. A state
    /// set by an earlier switch is handled in the same frame by a later one, but not the other way
    /// round.
    /// </summary>
    private void Update()
    {
        switch(akcjaOpcje)
        {
            // A finished fade-out hides the panel and the state returns to idle, so the end states
            // last exactly one frame.
            case AkcjaKolory.koniecGaszenia:
                PanelOpcje.SetActive(false);
                akcjaOpcje = AkcjaKolory.nic;
                break;
            case AkcjaKolory.koniecRozjasniania:
                akcjaOpcje = AkcjaKolory.nic;
                break;
            case AkcjaKolory.nic:
                break;
            case AkcjaKolory.rozjasnij:
                // Each fade steps every Text, then every Image, at the same rate; with no Text and
                // no Image the fade never ends.
                if ((txPanelOpcje!=null)&&(txPanelOpcje.Length>0))
                {
                    for (int i = 0; i < txPanelOpcje.Length; i++)
                    {
                        txPanelOpcje[i].color = RozjasniSciemni(true,txPanelOpcje[i].color, szybkoscRozjasnianiaOpcje);
                    }
                    // Only the first element's alpha is tested. Every fade begins after all
                    // elements are forced to the same alpha and each steps by the same amount, so
                    // the first element stands for the whole array.
                    if (txPanelOpcje[0].color.a >= 1f)
                    {
                        akcjaOpcje = AkcjaKolory.koniecRozjasniania;
                    }
                }
                if ((imPanelOpcje != null) && (imPanelOpcje.Length > 0))
                {
                    for (int i = 0; i < imPanelOpcje.Length; i++)
                    {
                        imPanelOpcje[i].color = RozjasniSciemni(true,imPanelOpcje[i].color, szybkoscRozjasnianiaOpcje);
                    }
                    // Either array reaching full alpha ends the fade; nothing resets the state, so
                    // the other check can only confirm it.
                    if (imPanelOpcje[0].color.a >= 1f)
                    {
                        akcjaOpcje = AkcjaKolory.koniecRozjasniania;
                    }
                }
                break;
            // Fading out mirrors fading in, with the darkening rate and a test for alpha at or
            // below 0.
            case AkcjaKolory.zgas:
                if ((txPanelOpcje != null) && (txPanelOpcje.Length > 0))
                {
                    for (int i = 0; i < txPanelOpcje.Length; i++)
                    {
                        txPanelOpcje[i].color = RozjasniSciemni(false, txPanelOpcje[i].color, szybkoscSciemnianiaOpcje);
                    }
                    if (txPanelOpcje[0].color.a <= 0f)
                    {
                        akcjaOpcje = AkcjaKolory.koniecGaszenia;
                    }
                }
                if ((imPanelOpcje != null) && (imPanelOpcje.Length > 0))
                {
                    for (int i = 0; i < imPanelOpcje.Length; i++)
                    {
                        imPanelOpcje[i].color = RozjasniSciemni(false, imPanelOpcje[i].color, szybkoscSciemnianiaOpcje);
                    }
                    if (imPanelOpcje[0].color.a <= 0f)
                    {
                        akcjaOpcje = AkcjaKolory.koniecGaszenia;
                    }
                }
                break;
                
        }
        switch (akcjaReStartowy)
        {
            case AkcjaKolory.koniecGaszenia:
                // The restart panel ends the same way as options: hidden after a fade-out, left
                // visible after a fade-in.
                PanelReStartowy.SetActive(false);
                akcjaReStartowy = AkcjaKolory.nic;
                break;
            case AkcjaKolory.koniecRozjasniania:
                akcjaReStartowy = AkcjaKolory.nic;
                break;
            case AkcjaKolory.nic:
                break;
            case AkcjaKolory.rozjasnij:
                if ((txPanelReStartowy != null) && (txPanelReStartowy.Length > 0))
                {
                    for (int i = 0; i < txPanelReStartowy.Length; i++)
                    {
                        txPanelReStartowy[i].color = RozjasniSciemni(true, txPanelReStartowy[i].color, szybkoscRozjasnianiaReStart);
                    }
                    if (txPanelReStartowy[0].color.a >= 1f)
                    {
                        akcjaReStartowy = AkcjaKolory.koniecRozjasniania;
                    }
                }
                if ((imPanelReStartowy != null) && (imPanelReStartowy.Length > 0))
                {
                    for (int i = 0; i < imPanelReStartowy.Length; i++)
                    {
                        imPanelReStartowy[i].color = RozjasniSciemni(true, imPanelReStartowy[i].color, szybkoscRozjasnianiaReStart);
                    }
                    if (imPanelReStartowy[0].color.a >= 1f)
                    {
                        akcjaReStartowy = AkcjaKolory.koniecRozjasniania;
                    }
                }
                break;
            case AkcjaKolory.zgas:
                if ((txPanelReStartowy != null) && (txPanelReStartowy.Length > 0))
                {
                    for (int i = 0; i < txPanelReStartowy.Length; i++)
                    {
                        txPanelReStartowy[i].color = RozjasniSciemni(false, txPanelReStartowy[i].color, szybkoscSciemnianiaReStart);
                    }
                    if (txPanelReStartowy[0].color.a <= 0f)
                    {
                        akcjaReStartowy = AkcjaKolory.koniecGaszenia;
                    }
                }
                if ((imPanelReStartowy != null) && (imPanelReStartowy.Length > 0))
                {
                    for (int i = 0; i < imPanelReStartowy.Length; i++)
                    {
                        imPanelReStartowy[i].color = RozjasniSciemni(false, imPanelReStartowy[i].color, szybkoscSciemnianiaReStart);
                    }
                    if (imPanelReStartowy[0].color.a <= 0f)
                    {
                        akcjaReStartowy = AkcjaKolory.koniecGaszenia;
                    }
                }
                break;
        }
        switch (akcjaScore)
        {
            // A score fade-out hands over to the start panel, which is shown at zero alpha with a
            // new background colour. The start switch runs later in this Update, so its first
            // fade-in step happens in this same frame.
            case AkcjaKolory.koniecGaszenia:
                PanelScore.SetActive(false);
                PanelStartowy.SetActive(true);
                zg.LosujKolor();
                ZrobKolorZeroLubjedenImage(0, imPanelStartowy);
                ZrobKolorZeroLubjedenText(0, txPanelStartowy);
                akcjaStartowy = AkcjaKolory.rozjasnij;
                akcjaScore = AkcjaKolory.nic;
                break;
            case AkcjaKolory.koniecRozjasniania:
                // A finished score fade-in is what normally re-enables WlaczPanelStart.
                akcjaStart = false;
                akcjaScore = AkcjaKolory.nic;
                break;
            case AkcjaKolory.nic:
                break;
            case AkcjaKolory.rozjasnij:
                if ((txPanelScore != null) && (txPanelScore.Length > 0))
                {
                    for (int i = 0; i < txPanelScore.Length; i++)
                    {
                        txPanelScore[i].color = RozjasniSciemni(true, txPanelScore[i].color, szybkoscRozjasnianiaScore);
                    }
                    if (txPanelScore[0].color.a >= 1f)
                    {
                        akcjaScore = AkcjaKolory.koniecRozjasniania;
                    }
                }
                if ((imPanelScore != null) && (imPanelScore.Length > 0))
                {
                    for (int i = 0; i < imPanelScore.Length; i++)
                    {
                        imPanelScore[i].color = RozjasniSciemni(true, imPanelScore[i].color, szybkoscRozjasnianiaScore);
                    }
                    if (imPanelScore[0].color.a >= 1f)
                    {
                        akcjaScore = AkcjaKolory.koniecRozjasniania;
                    }
                }
                break;
            case AkcjaKolory.zgas:
                if ((txPanelScore != null) && (txPanelScore.Length > 0))
                {
                    for (int i = 0; i < txPanelScore.Length; i++)
                    {
                        txPanelScore[i].color = RozjasniSciemni(false, txPanelScore[i].color, szybkoscSciemnianiaScore);
                    }
                    if (txPanelScore[0].color.a <= 0f)
                    {
                        akcjaScore = AkcjaKolory.koniecGaszenia;
                    }
                }
                if ((imPanelScore != null) && (imPanelScore.Length > 0))
                {
                    for (int i = 0; i < imPanelScore.Length; i++)
                    {
                        imPanelScore[i].color = RozjasniSciemni(false, imPanelScore[i].color, szybkoscSciemnianiaScore);
                    }
                    if (imPanelScore[0].color.a <= 0f)
                    {
                        akcjaScore = AkcjaKolory.koniecGaszenia;
                    }
                }
                break;

        }
        switch (akcjaStartowy)
        {
            // A start fade-out hands over to play: the game panel appears and the game and restart
            // guards reset. The score panel fades in from zero starting next frame, because the
            // score switch has already run.
            case AkcjaKolory.koniecGaszenia:               
                PanelStartowy.SetActive(false);
                PanelGra.SetActive(true);
                akcjaGra = false;
                akcjaReStart = false;
                akcjaStartowy = AkcjaKolory.nic;
                ZrobKolorZeroLubjedenImage(0, imPanelScore);
                ZrobKolorZeroLubjedenText(0, txPanelScore);
                PanelScore.SetActive(true);
                akcjaScore = AkcjaKolory.rozjasnij;
                break;
            case AkcjaKolory.koniecRozjasniania:
                akcjaStartowy = AkcjaKolory.nic;
                break;
            case AkcjaKolory.nic:
                break;
            case AkcjaKolory.rozjasnij:
                if((txPanelStartowy!=null)&&(txPanelStartowy.Length>0))
                {
                    for (int i = 0; i < txPanelStartowy.Length; i++)
                    {
                        txPanelStartowy[i].color = RozjasniSciemni(true, txPanelStartowy[i].color, szybkoscRozjasnianiaStart);
                    }
                    if (txPanelStartowy[0].color.a >= 1f)
                    {
                        akcjaStartowy = AkcjaKolory.koniecRozjasniania;
                    }
                }
                if ((imPanelStartowy != null) && (imPanelStartowy.Length > 0))
                {
                    for (int i = 0; i < imPanelStartowy.Length; i++)
                    {
                        imPanelStartowy[i].color = RozjasniSciemni(true, imPanelStartowy[i].color, szybkoscRozjasnianiaStart);
                    }
                    if (imPanelStartowy[0].color.a >= 1f)
                    {
                        akcjaStartowy = AkcjaKolory.koniecRozjasniania;
                    }
                }
                    break;
            case AkcjaKolory.zgas:
                if ((txPanelStartowy != null) && (txPanelStartowy.Length > 0))
                {
                    for (int i = 0; i < txPanelStartowy.Length; i++)
                    {
                        txPanelStartowy[i].color = RozjasniSciemni(false, txPanelStartowy[i].color, szybkoscSciemnianiaStart);
                    }
                    if (txPanelStartowy[0].color.a <= 0f)
                    {
                        akcjaStartowy = AkcjaKolory.koniecGaszenia;
                    }
                }
                if ((imPanelStartowy != null) && (imPanelStartowy.Length > 0))
                {
                    for (int i = 0; i < imPanelStartowy.Length; i++)
                    {
                        imPanelStartowy[i].color = RozjasniSciemni(false, imPanelStartowy[i].color, szybkoscSciemnianiaStart);
                    }
                    if (imPanelStartowy[0].color.a <= 0f)
                    {
                        akcjaStartowy = AkcjaKolory.koniecGaszenia;
                    }
                }
                break;

        }
    }
    /// <summary>
    /// Moves alpha by rate times frame time and clamps it to 0..1, so the &gt;= 1 and &lt;= 0 tests
    /// are reached exactly. Example: rate 2 at 60 fps adds about 0.033 per frame and reaches 1
    /// after 30 frames.
    /// </summary>
    private Color RozjasniSciemni(bool czyRozjasni, Color color, float krok)
    {
        if (czyRozjasni)
        {
            color.a = Mathf.Clamp01(color.a + krok * Time.deltaTime);
        }
        else
        {
            color.a = Mathf.Clamp01(color.a - krok * Time.deltaTime);
        }
        return color;
    }
    /// <summary>
    /// Sets only the alpha of each Image to the given value, keeping its RGB; Color is a struct, so
    /// it is copied, changed and assigned back.
    /// </summary>
    private void ZrobKolorZeroLubjedenImage(float zeroLubJeden,Image[] im)
    {
        if((im!=null)&&(im.Length>0))
        {
            for (int i = 0; i < im.Length; i++)
            {
                Color c = im[i].color;
                c.a = zeroLubJeden;
                im[i].color = c;
            }
        }
    }
    /// <summary>
    /// Same as the Image version, for Text elements; null or empty arrays are skipped.
    /// </summary>
    private void ZrobKolorZeroLubjedenText(float zeroLubJeden, Text[] tx)
    {
        {
            if ((tx != null) && (tx.Length > 0))
            {
                for (int i = 0; i < tx.Length; i++)
                {
                    Color c = tx[i].color;
                    c.a = zeroLubJeden;
                    tx[i].color = c;
                }
            }
        }
    }
}
