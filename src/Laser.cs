/*
 * Draws and fires the laser beam. Strzal and ZgasStrzal switch firing on and off. While firing and
 * not dead, Update casts a ray toward srodek each frame, calls Zniszcz with kolorLasera on any
 * Przeszkoda it hits, and stretches the line and target particles to the hit point.
 * SetSmierc(true) stops firing and schedules the laser's own explosion after czasDoWybuchulasera
 * seconds; SetSmierc(false) restores it.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

    public GameObject tapCircle;
    public GameObject particleLufa;
    public GameObject particleCel;
    public GameObject wybuch;
    private ParticleSystem psLufa;
    private ParticleSystem psCel;
    public Kolor kolorLasera;
    public LineRenderer lineRenderer;
    public Transform srodek;
    public AudioSource strzalLasera;
    public SpriteRenderer laserSprite;
    public GameObject glow;

    private bool strzal;
    private bool smierc;
    bool zniszcLaser;
    float czasDoZniszczenia;
    public float czasDoWybuchulasera = .5f;
    // Use this for initialization
    void Start () {
        tapCircle.SetActive(false);
        psLufa = particleLufa.GetComponent<ParticleSystem>();
        psCel = particleCel.GetComponent<ParticleSystem>();
        smierc = false;
        strzal = false;
    }
	
	// Update is called once per frame
	void Update () {
        // The line always starts at the laser, so it tracks it as the laser axis turns.
        lineRenderer.SetPosition(0, transform.position);
        if (strzal && !smierc) {
            if (Input.touchCount > 0) {
                Touch t = Input.GetTouch(0);
                // The tap circle follows the first touch, converted to world space with z forced
                // to 0.
                Vector3 wp = (Camera.main.ScreenToWorldPoint(t.position));
                tapCircle.transform.position = new Vector3(wp.x, wp.y, 0);
            }
            
            if (!psLufa.isPlaying) {
                psLufa.Play();
            }
            if (!smierc) {
                if (!strzalLasera.isPlaying) {
                    strzalLasera.Play();
                }
            }
            // The ray starts at the laser, points at srodek and has no length limit; the first
            // collider hit ends the beam. Zniszcz is called every frame while the beam rests on an
            // obstacle, so Przeszkoda has to ignore repeat hits itself.
            RaycastHit2D hit  = Physics2D.Raycast(transform.position, srodek.position - transform.position);
            if (hit.collider != null) {
                Przeszkoda p= hit.collider.GetComponent<Przeszkoda>();
                if (p != null) {
                    p.Zniszcz(kolorLasera);
                }
                lineRenderer.SetPosition(1, hit.point);
                // Target particles sit at z = -1 so they draw in front of the obstacle.
                particleCel.transform.position = new Vector3(hit.point.x, hit.point.y, -1);
                if (!psCel.isPlaying) {
                    psCel.Play();
                }
            }
            else {
                lineRenderer.SetPosition(1, transform.forward*100);
            }
            
        }
        else {

            if (psCel.isPlaying) {
                psCel.Stop();
            }
            if (psLufa.isPlaying) {
                psLufa.Stop();
            }
            // Putting both line points on the laser hides the beam.
            lineRenderer.SetPosition(1, transform.position);
        }
        // zniszcLaser is cleared here, so the explosion is spawned only once per death.
        if (zniszcLaser && Time.time > czasDoZniszczenia) {
            laserSprite.enabled = false;
            glow.SetActive(false);
            zniszcLaser = false;
            Instantiate(wybuch, transform.position, Quaternion.identity);
        }
    }
    public void Strzal() {
        tapCircle.SetActive(true);
        strzal = true;
    }
    public  void ZgasStrzal() {
        tapCircle.SetActive(false);
        strzalLasera.Stop();
        strzal = false;
    }

    /// <summary>
    /// Either state cancels firing and its sound. True schedules the explosion; false cancels it
    /// and shows the sprite and glow again.
    /// </summary>
    public void SetSmierc(bool t ) {
         tapCircle.SetActive(false);
        smierc = t;
        strzal = false;
        strzalLasera.Stop();
        if (smierc) {
            czasDoZniszczenia = Time.time + czasDoWybuchulasera;
            zniszcLaser = true;
        }
        else {
            zniszcLaser = false;
            czasDoZniszczenia = 0;
            laserSprite.enabled = true;
            glow.SetActive(true);
        }
    }
}
