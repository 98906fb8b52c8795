/*
 * Drives a star-rating panel: UstawGwiazdki shows filled stars up to the chosen count and empty
 * ones after it. Potwierdz hides the panel and rate button, saves the rating and shows the thanks
 * panel.
 */
using UnityEngine;

public class Gwiazdki : MonoBehaviour {
    public GameObject [] gwiazdkiOn;
    public GameObject [] gwiazdkiOff;
    private int ilePunktow = 0;
    const int wartoscKontrolna = 556;
    public GameObject panelGwiazdki;
    public GameObject panelDzieki;
    public GameObject buttonRateUs;
    public void UstawGwiazdki( int ileGwiazdek) {
        // With 3 of 5 stars, indexes 0 to 2 show gwiazdkiOn and 3 to 4 show gwiazdkiOff;
        // gwiazdkiOn must be at least as long as gwiazdkiOff.
        ilePunktow = ileGwiazdek;
        for (int i = 0; i < ilePunktow; i++) {
            gwiazdkiOn[i].SetActive(true);
            gwiazdkiOff[i].SetActive(false);
        }
        for (int i = ilePunktow; i < gwiazdkiOff.Length; i++) {
            gwiazdkiOn[i].SetActive(false);
            gwiazdkiOff[i].SetActive(true);
        }
    }
    public void Potwierdz() {
        buttonRateUs.SetActive(false);
        panelGwiazdki.SetActive(false);
        // Saves wartoscKontrolna under czyWduszonoButton, then the star count under dalGwiazdek.
        PlayerPrefs.SetInt("czyWduszonoButton", wartoscKontrolna);
        PlayerPrefs.SetInt("dalGwiazdek", ilePunktow);
        if (ilePunktow >= 4) {
            panelDzieki.SetActive(true);
        }
        else {
            panelDzieki.SetActive(true);
        }
    }
}
