/*
 * Toggles a waiting overlay for purchases; ShowDialog hides it and opens an OK window with a
 * failure message through WindowMaster.
 */
using UnityEngine;

public class MoneyWaiter : MonoBehaviour
{
    [SerializeField]
    private GameObject waitGO;

    void Start()
    {
        waitGO.SetActive(false);
    }

    public void ShowLoading()
    {
        waitGO.SetActive(true);
    }

    public void CloseLoading()
    {
        waitGO.SetActive(false);
    }

    public void ShowDialog()
    {
        waitGO.SetActive(false);
        WindowMaster.Instance.ShowOkWindow("Purchase failed!\nTry again");
    }

}
