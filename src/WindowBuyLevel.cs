/*
 * A purchase dialog for one level. SetLevel shows the cost, in red when the soft balance falls
 * short. A click on buy then either shows the no-money panel or deducts the cost, marks the level
 * bought and starts it. SetLevel must run before any click, because the handler reads the stored
 * level.
 */
using UnityEngine;

public class WindowBuyLevel : MonoBehaviour
{
    [SerializeField] 
    private UILabel text;
    [SerializeField]
    private GameObject buyButton;
    [SerializeField]
    private GameObject noMoney;

    private Level level;
	
    void Start ()
    {
	    UIEventListener.Get(buyButton).onClick += HandlerBuyLevelClick;
    }
	
    void OnDestroy()
    {
	    // Unsubscribing here stops the click listener from calling into a destroyed window.
	    UIEventListener.Get(buyButton).onClick -= HandlerBuyLevelClick;
    }

    void HandlerBuyLevelClick( GameObject sender )
    {
	    var levelList = LevelListManager.Instance;

	    if( Persistent.SoftCurrency < level.cost )
	    {
		    noMoney.SetActive( true );
	    }
	    else
	    {
		    Persistent.SoftCurrency -= level.cost;
		    levelList.BuyLevel( level );
			GamePlayController.Instance.Play(level);
	    }
    }

    public void SetLevel(Level level)
    {
	    this.level = level;
	    text.text = level.cost.ToString();

	    if( Persistent.SoftCurrency < level.cost )
	    {
		    text.color = Color.red;
	    }
    }
}
