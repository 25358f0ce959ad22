using UnityEngine;

/// <summary>
/// One level in the level list.
/// </summary>
public class LevelItem : MonoBehaviour
{
    public UILabel label;

    private Level level;

    public void Initialize(Level level)
    {
        this.level = level;
        label.text = level.LevelName;
    }

    /// <summary>
    /// Plays an opened or bought level; offers any other for sale.
    /// </summary>
    private void OnClick()
    {
        if (level.Opened || level.Bought)
        {
            GamePlayController.Instance.Play(level);
        }
        else
        {
            WindowMaster.Instance.ShowBuyLevelWindow(level);
        }
    }
}
