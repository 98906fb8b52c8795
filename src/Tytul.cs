/*
 * Writes one fixed title string into every assigned Text element on start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tytul : MonoBehaviour {
    public Text[] tytul;
    private string textTytul = "LASER SPIN";
    // Use this for initialization
    void Start () {
        for (int i = 0; i < tytul.Length; i++)
            tytul[i].text = textTytul;
    }
}
