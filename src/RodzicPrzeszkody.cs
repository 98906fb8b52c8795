/*
 * Controls the lifetime of one obstacle. SetPattern stores the shared GlownyZarzadca and the
 * obstacle's arm and ring, and SetKolor sets its colour and, for green, starts a random removal
 * timer. Hits arrive through OdejmijDziecko or GameOver. Both delayed removal paths ask
 * GlownyZarzadca for a replacement with the same arm, ring and colour, then destroy the object
 * after half a second of real time. SetPattern must run before either path, as both use the stored
 * manager.
 */
using UnityEngine;
using System.Collections;
public enum Kolor
{
    zolty,
    zielony
}
public enum KtoryKrag
{
    wewnetrzny,
    zewnetrzny
}
public class RodzicPrzeszkody : MonoBehaviour {

    GlownyZarzadca gz;
   public Przeszkoda przeszkoda;
   private int nrRamienia=-1;
    private KtoryKrag kk;
    private Kolor kp;
    /// <summary>
    /// Holds the one running timed removal; each caller stops it before starting another, so at
    /// most one timer is pending.
    /// </summary>
    private System.Collections.IEnumerator zpc;
    /// <summary>
    /// Set by whichever removal runs first, so a later hit or an expiring timer does nothing and
    /// only one replacement is requested.
    /// </summary>
    private bool juzZniszczone;
    public float minCzasZniszczenia=2, maxCzasZNisszczenia=6;
	// Use this for initialization
	void Start () {
	
	}
    public void ZniszczGameOver(float czasZniszczenia)
    {
        if (zpc != null)
        {
            StopCoroutine(zpc);
        }
        zpc = ZniszczPoCzasie(czasZniszczenia);
        StartCoroutine(zpc);
    }
    public void SetKolor(Kolor k)
    {
        if (zpc != null)
        {
            StopCoroutine(zpc);
        }
        kp=k;
        // Only green obstacles expire on their own; with the default fields the delay falls
        // between 2 and 6 seconds.
        if(k==Kolor.zielony)
        {
            zpc = ZniszczPoCzasie(Random.Range(minCzasZniszczenia, maxCzasZNisszczenia));
            StartCoroutine(zpc);
        }
        
        przeszkoda.SetKolorPrzeszkody(k);
    }
    public void SetPattern(GlownyZarzadca gzTmp,int nrRamieniaPromienia,KtoryKrag ktory)
    {
        nrRamienia = nrRamieniaPromienia;
        this.gz = gzTmp;
        this.kk = ktory;
    }
    public void OdejmijDziecko(bool czyDacPunkt)
    {
        if(juzZniszczone)
        {
            return;
        }
        if (czyDacPunkt)
        {
            gz.DajPunktZaZniszczeniePrzeszkody();
        }
        juzZniszczone = true;
        StartCoroutine(ZniszczMniePoChwili());
    }
    public void GameOver()
    {
        if (gz.GetNiesmiertelnosc()==false)
        {
            gz.GameOver();
        }
        else
        {
            // When immortal, a fatal hit just removes the obstacle and gives no point.
            OdejmijDziecko(false);
        }
    }
    public void ZniszczMnieNatychmiast()
    {
        Destroy(this.gameObject);
    }
    public void WstrzymajZniszczenie()
    {
        if (zpc != null)
        {
            StopCoroutine(zpc);
        }
    }
    IEnumerator ZniszczMniePoChwili()
     {
        gz.GenerujKolejnaPrzeszkode(nrRamienia, kk,kp);
        // WaitForSecondsRealtime ignores Time.timeScale, so this wait still runs when the time
        // scale is zero.
        yield return new WaitForSecondsRealtime(0.5f);
        Destroy(this.gameObject);
     }
    IEnumerator ZniszczPoCzasie(float poJakimCzasieNiszczyc)
    {
        yield return new WaitForSecondsRealtime(poJakimCzasieNiszczyc);
        if (juzZniszczone)
        {
            yield break;
        }
        juzZniszczone = true;
        if (przeszkoda != null)
        {
            przeszkoda.RozwalRadosnie();
        }
        gz.GenerujKolejnaPrzeszkode(nrRamienia, kk, kp);
        yield return new WaitForSecondsRealtime(0.5f);
        Destroy(this.gameObject);
    }
}
