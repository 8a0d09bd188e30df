/*
 * Counts app starts in saved preferences and, on every tenth counted start, shows a hidden rate-us
 * popup after three seconds. The counting only happens while the "CanShowRateUsPopUp" flag is
 * stored as 0.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {

    private int prefs_IntData;
    private int prefs_IntData_1;

    public GameObject rateUsPopupOBJ;

    void Start ()
    {
        rateUsPopupOBJ.SetActive(false);

        // If the flag is missing or cannot be read, it is written as 0 and nothing is counted on
        // this start.
        if (!PlayerPrefs.HasKey("CanShowRateUsPopUp") || !PRIDALIN.PlayerPrefsX.GetInt("CanShowRateUsPopUp", out prefs_IntData))
        {
            PRIDALIN.PlayerPrefsX.SetInt("CanShowRateUsPopUp", 0);
        }
        else
        {
            if (PRIDALIN.PlayerPrefsX.GetInt("CanShowRateUsPopUp", out prefs_IntData))
            {
                if (prefs_IntData == 0)
                {
                    // If the counter is missing, it starts at 0 and is saved. For example, if the
                    // stored count is 9, the next start makes it 10, and 10 % 10 == 0, so the
                    // popup is queued.
                    if (!PlayerPrefs.HasKey("RateUsCounter") || !PRIDALIN.PlayerPrefsX.GetInt("RateUsCounter", out prefs_IntData))
                    {
                        PRIDALIN.PlayerPrefsX.SetInt("RateUsCounter", 0);
                        PRIDALIN.PlayerPrefsX.Save();
                    }
                    else
                    {
                        if (PRIDALIN.PlayerPrefsX.GetInt("RateUsCounter", out prefs_IntData_1))
                        {
                            prefs_IntData_1++;

                            if (prefs_IntData_1 % 10 == 0)
                            {

                                // Drops any pending call so that only one delayed popup is queued.
                                CancelInvoke("rateMyAppMethod");
                                Invoke("rateMyAppMethod", 3);
                            }

                            PRIDALIN.PlayerPrefsX.SetInt("RateUsCounter", prefs_IntData_1);

                            PRIDALIN.PlayerPrefsX.Save();
                         
                        }
                    }
                }
            }
        }
    }

    void rateMyAppMethod()
    {
        rateUsPopupOBJ.SetActive(true);
    }
}
