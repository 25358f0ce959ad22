/*
 * Keeps the edited level: a LevelMapData grid of placed objects, the Transform they hang under,
 * and the file name. Tools reach it through the Instance set in Awake to test cells and to add and
 * remove objects. LevelSerializer saves and loads files using sceneParent, and loading rebuilds
 * the grid from sceneParent's children.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LevelDesigner : MonoBehaviour {

    public static LevelDesigner Instance { get; private set; }

    public event System.Action<LevelDesigner> OnLevelNameChanged;

    public string LevelFileName
    {
        get
        {
            return levelFileName;
        }
        set
        {
            // The event fires on every assignment, even when the name does not change.
            levelFileName = value;
            if (OnLevelNameChanged != null)
                OnLevelNameChanged(this);
        }
    }

    public void SaveToFile(string filePath)
    {
        
        // The level is serialized by the UniqueIdentifier Id of sceneParent, and WriteAllBytes
        // replaces any existing file.
        byte[] levelBytes = LevelSerializer.SerializeLevel(false,(sceneParent.GetComponent<UniqueIdentifier>().Id));      
		System.IO.File.WriteAllBytes(filePath, levelBytes);
    }

    public void ToMainMenu()
    {
        Application.LoadLevel(Constants.Scenes.MAIN_MENU);
    }

    public void Clear()
    {
        levelData.Clear();
    }

    public void CreateNew()
    {
        Clear();
        // Assigning through the property raises OnLevelNameChanged.
        LevelFileName = Constants.Constructor.UNNAMED_LEVEL;
    }
	
    public GameObject GetStartObject()
    {
        // Looks up by name among active scene objects, not through levelData, and returns null
        // when there is none.
        return GameObject.Find("Start");
    }

    public void LoadFromFile(string filePath)
    {
        // A missing path leaves the current level untouched.
        if(System.IO.File.Exists(filePath))
        {
            Clear();

            var levelBytes = System.IO.File.ReadAllBytes(filePath);

            LevelSerializer.LoadNow(levelBytes, sceneParent.gameObject);

            // The loaded objects go back on the grid, so they count for placing, removing and validating.
            foreach (var levelObject in sceneParent.GetComponentsInChildren<LevelObject>())
                levelData.Add(levelObject);
        }
    }

    public void HandleError(BaseErrorHandler error)
    {
        error.HandleError();
    }

    public LevelObject GetObject(Vector3 position)
    {
        return levelData.Get(position);
    }

    public bool IsPositionFree(Vector3 position)
    {
        return levelData.Get(position) == null;
    }

    /// <summary>
    /// A cell counts as occupied when the anchor cell or any cell in PositionMap holds an object;
    /// an empty PositionMap checks only the anchor.
    /// </summary>
    private bool CanSetComplexObject(ComplexObject objectData)
    {
        if(!IsPositionFree(objectData.Position))
            return false;

        foreach(var poses in objectData.PositionMap)
        {
            if(!IsPositionFree(poses))
                return false;
        }

        return true;
    }
	
    public void AddObject(LevelObject levelObj)
    {
        levelData.Add(levelObj);
        // Parenting under sceneParent puts the object where LoadFromFile looks for objects after a
        // load.
        levelObj.transform.parent = sceneParent.transform;
    }

    public void AddObject(ComplexObject levelObj)
    {
        levelData.Add(levelObj);
        levelObj.transform.parent = sceneParent.transform;
    }

    public void RemoveObject(Vector3 position)
    {
		
        levelData.Remove(position);
    }

    public bool ValidateLevel()
    {
        var validatorPull = new ValidatorPull(levelData);
        var result = validatorPull.Check();

        return result;
    }

    void Awake()
    {
        Instance = this;
    }
	

    public LevelObject FindObjectByType(ELevelObjectType type)
    {
        return levelData.GetObjectByType(type);
    }
   
    public LevelMapData levelData = new LevelMapData();
    public Transform sceneParent;
    public bool ischanged = true;

    private string levelFileName;
}
