/*
 * String keys, names and numeric tunables shared across the game, grouped by use: state-machine
 * event names, layer, tag and scene names, stored setting keys, analytics names, localization
 * keys, and level, coin and sound numbers.
 */
namespace Constants
{
    /// <summary>
    /// Event names that trigger moves between game states.
    /// </summary>
    public class FSM
    {
        public const string TO_GAME = "toGame";
        public const string TO_MENU = "toMenu";
        public const string TO_STATS = "toStats";
        public const string TO_GAME_PLAY = "toGamePlay";
        public const string TO_PREPARED_GAME= "toPreparedGame";
    }

    public class Layers
    {
        public const string UI = "UI";
        public const string DEFAULT = "Default";
    }

    public class Tags
    {
        public const string START = "Start";
    }

    public class Scenes
    {
        public const string MAIN_MENU = "MainMenu";
        public const string FINISH_LEVEL = "FinishMenu";
        public const string LOADER_SCENE = "LoaderScene";
    }

    public class Levels
    {
        /// <summary>
        /// Level pricing values; both the base cost and the step to the next level are 5.
        /// </summary>
        public const float BASE_COST_LEVEL = 5f;
        public const float COST_FOR_NEXT_LEVEL = 5f;
    }

    public class Constructor
    {
        public const string UNNAMED_LEVEL = "Untitled";
    }

    public class Files
    {
        public const string DATA_EXTENSION = ".unity";
        public const string SEARCH_PATTERN = "*.unity";
        /// <summary>
        /// This is static rather than const because Application.streamingAssetsPath is known only
        /// at run time. The value is fixed when the Files class is first used.
        /// </summary>
        public static string LEVELS_FOLDER = UnityEngine.Application.streamingAssetsPath + "/Levels/";
    }

    public class Scores
    {
        public const int COINS = 1000;
    }

    /// <summary>
    /// Key names for stored level progress and for the music, sound-effect and 3D-camera switches.
    /// </summary>
    public class AppConstants
    {
        public const string OPENED_LEVEL = "openedLevel";
        public const string BOUGHT_LEVEL = "boughtLevel";
        public const string MUSIC_ON = "musicOn";
        public const string SFX_ON = "SFXOn";
        public const string CAMERA_3D_ON = "3dOn";
    }

    /// <summary>
    /// Event names and parameter keys that FlurryManager uses when it logs analytics events.
    /// </summary>
    public class FlurryConstants
    {
        public const string BUY_ITEM = "BuyItem";
        public const string BUY_ITEM_PASSED = "BuyItemPassed";
        public const string PASS_LEVEL = "PassLevel";
        public const string ITEM = "item";
        public const string LEVEL = "level";
        public const string VIDEO = "WatchedVideo";
        public const string SKIPPED = "skipped";
        public const string WIN = "win";
    }

    public class Sounds
    {
        public const float minDistance = 100.0f;
    }

    /// <summary>
    /// PlayerPrefs keys under which Persistent stores the two currency balances.
    /// </summary>
    public class Persistent
    {
        public const string SOFT_CURRENCY = "soft_currency_key";
        public const string HARD_CURRENCY = "hard_currency_key";
    }

    public class Localization
    {
        public const string SHOP = "Shop";
        public const string PLAY = "Play";
        public const string CANCEL = "Cancel";
        public const string BACK = "Back";
        public const string VICTORY = "Victory";
        public const string START = "Start";
        public const string REPLAY = "Replay";
    }

    public class Android
    {
        public const string PUBLIC_KEY = "";
    }

    /// <summary>
    /// Coin values: a rating of 1 and an ad reward of 50.
    /// </summary>
    public class Coin
    {
        public const int COINRAITING = 1;
        public const int ADV_REWARD = 50;
    }
}
