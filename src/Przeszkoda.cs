/*
 * An obstacle that grows in, reacts to laser hits and removes itself. Zniszcz compares its colour
 * with the laser's. A match counts a kill through rp.OdejmijDziecko(true) and destroys the
 * obstacle 0.1 s later; a mismatch ends the game through rp.GameOver. Hits are ignored until the
 * time in wlaczCollider has passed.
 */
using UnityEngine;

public class Przeszkoda : MonoBehaviour {

    public RodzicPrzeszkody rp;
    private Kolor kolorPrzeszkody;
    public SpriteRenderer red, green;
    public GameObject wybuch;
    public GameObject wybuchMini;
    public GameObject wybuchGameOver;
    bool smierc;

    bool gameOver;
    bool zniszcz;
    float kiedyZniszczyc;
    float czasOpoznieniaZnikniecia = .1f;
    float wlaczCollider;
    public float szybkoscRosniecia = 0.001f;
    private float docelowyRozmiar = 1;
    private bool jeszczeRosnie = true;
    void Start() {
        // Laser hits are ignored for 0.75 s after Start.
        wlaczCollider = Time.time + 0.75f; //nowa wartosc
        transform.localScale = Vector3.zero;
    }
    public void SetKolorPrzeszkody(Kolor k) {
        kolorPrzeszkody = k;
        switch (kolorPrzeszkody) {
            case Kolor.zolty:
                // Yellow obstacles get 0.25 s less, so a 0.5 s grace if this runs after Start; if
                // Start runs later it sets the value back to 0.75 s.
                wlaczCollider -= 0.25f;
                red.enabled = true;
                green.enabled = false;
                break;
            case Kolor.zielony:
                green.enabled = true;
                red.enabled = false;
                wlaczCollider = Time.time + 0.75f; //nowa wartosc
                break;
        }
    }
    void Update() {
        if (jeszczeRosnie) {
            // Grows by szybkoscRosniecia per frame, not per second: at 0.001 it takes 1000 frames
            // to reach full size.
            transform.localScale += new Vector3(szybkoscRosniecia, szybkoscRosniecia, szybkoscRosniecia);
            if (transform.localScale.x >= docelowyRozmiar) {
                transform.localScale = new Vector3(docelowyRozmiar, docelowyRozmiar, docelowyRozmiar);
                jeszczeRosnie = false;
            }
        }
        if (zniszcz && Time.time > kiedyZniszczyc) {
            zniszcz = false;
            Destroy(this.gameObject);
        }
    }

    public Kolor GetKolorPrzeszkody() {
        return kolorPrzeszkody;
    }
    public void Zniszcz(Kolor kolorLasera) {
        if (wlaczCollider > Time.time) {
            return;
        }
        // smierc keeps the laser's per-frame hits from counting the same obstacle twice during its
        // 0.1 s removal delay.
        if (smierc || gameOver)
        {
            return;
        }
        if (kolorPrzeszkody == kolorLasera) {
            smierc = true;
            rp.OdejmijDziecko(true);
            if (wybuch != null) {
                Instantiate(wybuch, transform.position, Quaternion.identity);
            }
            kiedyZniszczyc = Time.time + czasOpoznieniaZnikniecia;
            zniszcz = true;
        }
        else {
            if (wybuchGameOver != null) {
                Instantiate(wybuchGameOver, transform.position, Quaternion.identity);
            }
            RozwalRadosnie();
            gameOver = true;
            rp.GameOver();
        }
    }

    /// <summary>
    /// Removes the obstacle at once, telling its parent with false; green ones spawn the small
    /// explosion, the rest the normal one.
    /// </summary>
    public void RozwalPrzedCzasem() {
        rp.OdejmijDziecko(false);
        if (kolorPrzeszkody == Kolor.zielony) {
            if (wybuchMini != null) {
                Instantiate(wybuchMini, transform.position, Quaternion.identity);
            }
        }
        else {
            if (wybuch != null) {
                Instantiate(wybuch, transform.position, Quaternion.identity);
            }
        }
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Same visual removal as RozwalPrzedCzasem but without notifying the parent; Zniszcz uses it
    /// on a wrong-colour hit before calling rp.GameOver.
    /// </summary>
    public void RozwalRadosnie() {
        if (kolorPrzeszkody == Kolor.zielony) {
            if (wybuchMini != null) {
                Instantiate(wybuchMini, transform.position, Quaternion.identity);
            }
        }
        else {
            if (wybuch != null) {
                Instantiate(wybuch, transform.position, Quaternion.identity);
            }
        }
        Destroy(this.gameObject);
    }
}
