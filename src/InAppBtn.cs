using UnityEngine;

public class InAppBtn : MonoBehaviour
{
    void Start()
    {

    }

    public void PurchaseCall(string sku)
    {
        Billing.Purchase(sku, PurchaseResult);
    }

    /// <summary>
    /// A paid pack unlocks every level; the menu reloads so its locks follow.
    /// </summary>
    void PurchaseResult(bool paid)
    {
        if (paid)
        {
            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("TotalLevels") - 1);
            Application.LoadLevel("MainMenu");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
