/*
 * Animates two shader colours on this object's renderer, moving each toward a target taken from
 * the two palettes. For the first second Update only counts frames. After that each cycle holds
 * the colours for jakDlugoTrzymacKolor1 seconds, then moves every channel linearly to its target
 * over about czasZmianyKoloru1 seconds. LosujKolor forces a new cycle with no hold.
 */
using UnityEngine;

public class ZmienGradient : MonoBehaviour {
    public float jakDlugoTrzymacKolor1=5, czasZmianyKoloru1=5;
    /// <summary>
    /// Both palettes are indexed with the same random number drawn over kolory1, so kolory2 needs
    /// at least as many entries.
    /// </summary>
    public Color[] kolory1=new Color[] {Color.blue,Color.cyan,Color.yellow};
    public Color[] kolory2 = new Color[] { Color.red, Color.green, Color.grey };
    private float czas1, czas1trzymac;
    private float[] szybkoscZmianyKoloru1 = new float[] { 0.001f, 0.001f, 0.001f };
    private float[] szybkoscZmianyKoloru2 = new float[] { 0.001f, 0.001f, 0.001f };
    private int nrKoloru1;
    private Color c1=Color.black, c2 = Color.black;
    private float[] rgb1 = new float[3];
    private float[] rgbT1 = new float[3];
    private bool[] rgbStop1 = new bool[] { true, true, true };
    private float[] rgb2 = new float[3];
    private float[] rgbT2 = new float[3];
    private bool[] rgbStop2 = new bool[] { true, true, true };
    private Renderer rend;
    private int klatki1 = 50; // do liczenia ile potrzeba klatek na zmianę gradientu
    private float pierwszaSekunda;
    private bool olejPomiarWstepny;
    private int defaultKlatki;
    private void Awake()
    {    
        // vSyncCount 1 waits for one vertical blank per frame, tying the frame rate to the display
        // refresh that the first-second frame count measures.
        QualitySettings.vSyncCount = 1;
    }
    public void LosujKolor()
    {
        // Does nothing until the first-second count has produced defaultKlatki; the near-zero hold
        // starts the colour change at once.
        if(olejPomiarWstepny)
        ZmienKolor(defaultKlatki, 0.001f);
    }
    // Use this for initialization
    void Start () {
        olejPomiarWstepny = false;
        pierwszaSekunda = Time.time + 1;
        czas1 = pierwszaSekunda;
        klatki1 = 0;
        nrKoloru1 = Random.Range(0, kolory1.Length);
        rend = GetComponent<Renderer>();
        rend.material.shader = Shader.Find("Custom/SpriteGradient");
        rgbT1 = NadajKolory(kolory1, nrKoloru1);
        rgbT2 = NadajKolory(kolory2, nrKoloru1);
        c1 = kolory1[nrKoloru1];
        rgb1[0] = c1.r;
        rgb1[1] = c1.g;
        rgb1[2] = c1.b;
        rend.material.SetColor("_Color", c1);
        c2 = kolory2[nrKoloru1];
        rgb2[0] = c2.r;
        rgb2[1] = c2.g;
        rgb2[2] = c2.b;
        rend.material.SetColor("_Color2", c2);
        czas1trzymac = Time.time + jakDlugoTrzymacKolor1;
    }
	
	// Update is called once per frame
	void Update () {        
        if (!olejPomiarWstepny)//do obliczeń wstępnych które sekund zajęło załadowanie się pierwszego kolorku
        {
            if (pierwszaSekunda > Time.time)
            {
                klatki1++;
            }
            else
            {
                nrKoloru1 = 0;
                // Frames counted in one second times the change time gives the frames a change
                // should take; for example, 60 frames and 5 seconds give 300.
                defaultKlatki = klatki1 = Mathf.CeilToInt(klatki1 * czasZmianyKoloru1);
                // Zero makes the check below true in this same frame, so the first change starts
                // at once.
                czas1 = 0;
                olejPomiarWstepny = true;
            }
        }
        if (czas1 < Time.time)   //kiedy czas zmienić kolor
        {
            // klatki1 now holds the frames counted during the last transition window, so each
            // cycle's step size follows the most recent frame rate.
            ZmienKolor(klatki1,jakDlugoTrzymacKolor1);
        }
        else if(czas1trzymac<Time.time)
        {
            // Runs only between the end of the hold and the next change. Each channel moves by its
            // step toward the target and is clamped there, so it stops exactly on the target.
            for (int i = 0; i < rgb2.Length; i++)
            {
                if (rgbStop2[i] == false)
                    rgb2[i] = Mathf.Clamp01(Mathf.Clamp(rgb2[i] + szybkoscZmianyKoloru2[i], 0, rgbT2[i]));
                else
                    rgb2[i] = Mathf.Clamp01(Mathf.Clamp(rgb2[i] - szybkoscZmianyKoloru2[i], rgbT2[i], 1));
            }
            c2 = new Color(rgb2[0], rgb2[1], rgb2[2]);
            rend.material.SetColor("_Color2", c2);
            for (int i = 0; i < rgb1.Length; i++)
            {
                if (rgbStop1[i] == false)
                    rgb1[i] = Mathf.Clamp01(Mathf.Clamp(rgb1[i] + szybkoscZmianyKoloru1[i], 0, rgbT1[i]));
                else
                    rgb1[i] = Mathf.Clamp01(Mathf.Clamp(rgb1[i] - szybkoscZmianyKoloru1[i], rgbT1[i], 1));
            }
            klatki1++;
            c1 = new Color(rgb1[0], rgb1[1], rgb1[2]);
            rend.material.SetColor("_Color", c1);
        }      
    }
    private void ZmienKolor(int ileKlatek, float jakDlugoTrzymac)
    {
        nrKoloru1 = Random.Range(0, kolory1.Length);
        czas1 = Time.time + czasZmianyKoloru1 + jakDlugoTrzymac; //czas na następną zmianę
        // Random.Range with ints excludes the upper bound, so 0 comes up one time in three. Then
        // colour one targets kolory1 and colour two targets kolory2; otherwise the two swap
        // palettes.
        if (Random.Range(0, 3) == 0)
        {
            rgbT1 = NadajKolory(kolory1, nrKoloru1);           
            rgbT2 = NadajKolory(kolory2, nrKoloru1);            
        }
        else
        {
            rgbT1 = NadajKolory(kolory2, nrKoloru1);
            rgbT2 = NadajKolory(kolory1, nrKoloru1);
        }
        // Steps are distance over frames: going from 0 to 1 in 300 frames gives about 0.0033 per
        // frame.
        szybkoscZmianyKoloru1 = CzasZmianyKoloru(rgbT1, c1, ileKlatek);
        szybkoscZmianyKoloru2 = CzasZmianyKoloru(rgbT2, c2, ileKlatek);
        // True marks a channel that must fall or stay, which selects the downward clamp in Update.
        rgbStop2[0] = ((rgbT2[0] - c2.r) <= 0) ? true : false;
        rgbStop2[1] = ((rgbT2[1] - c2.g) <= 0) ? true : false;
        rgbStop2[2] = ((rgbT2[2] - c2.b) <= 0) ? true : false;
        rgbStop1[0] = ((rgbT1[0] - c1.r) <= 0) ? true : false;
        rgbStop1[1] = ((rgbT1[1] - c1.g) <= 0) ? true : false;
        rgbStop1[2] = ((rgbT1[2] - c1.b) <= 0) ? true : false;
        klatki1 = 0;
        czas1trzymac = Time.time + jakDlugoTrzymac;
    }
    private float[] CzasZmianyKoloru(float[] tablicaKolorow,Color kolor,int wIleKlatek)
    {
        float[] tmp = new float[3];
        tmp[0] = Mathf.Abs(tablicaKolorow[0] - kolor.r) / wIleKlatek;
        tmp[1] = Mathf.Abs(tablicaKolorow[1] - kolor.g) / wIleKlatek;
        tmp[2] = Mathf.Abs(tablicaKolorow[2] - kolor.b) / wIleKlatek;
        return tmp;
    }
    private float[] NadajKolory(Color[] tablicaKolorow,int nrKoloru)
    {
        float[] tmp = new float[3];
                tmp[0] = tablicaKolorow[nrKoloru].r;
                tmp[1] = tablicaKolorow[nrKoloru].g;
                tmp[2] = tablicaKolorow[nrKoloru].b;
        return tmp;
    }
}
