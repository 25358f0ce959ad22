/*
 * Drives the level designer scene through its tools the way a user would. Each test clicks a tool
 * button, drags between grid points, then checks the objects under the designer's scene parent and
 * which cells it reports free. Use chains those two steps, and a plain Drag afterwards reuses
 * whichever tool is current. Save, load, validation and removal are also called on the designer
 * directly. Validation is checked through the error lines it writes to the captured log.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DesignerTests : GameTest
{
    const string SavedLevel = "test.level";

    /// <summary>
    /// The base constructor has already reset state and opened the main menu. This then switches to
    /// the designer scene and runs one frame so its objects exist before any test.
    /// </summary>
    public DesignerTests()
    {
        Load(Scenes.LevelDesigner);
    }

    static LevelDesigner Designer
    {
        get { return LevelDesigner.Instance; }
    }

    /// <summary>
    /// Each placed object becomes a child of this transform, so its childCount is the number of
    /// objects in the level.
    /// </summary>
    static Transform Level
    {
        get { return Designer.sceneParent; }
    }

    static void Drag(float x1, float y1, float x2, float y2)
    {
        Program.Drag(new Vector3(x1, y1), new Vector3(x2, y2));
    }

    /// <summary>
    /// Clicking the tool first makes it current, as the first test checks, so the drag that follows
    /// is handled by that tool.
    /// </summary>
    static void Use(string tool, float x1, float y1, float x2, float y2)
    {
        Click(tool);
        Drag(x1, y1, x2, y2);
    }

    [Fact]
    public void ClickOnAToolMakesItTheOneDragsGoTo()
    {
        Click("SpawnTool");
        Assert.Same(Get<SpawnTool>("SpawnTool"), ToolBase.Current);
        Click("RemoveTool");
        Assert.Same(Get<RemoveTool>("RemoveTool"), ToolBase.Current);
    }

    [Fact]
    public void SpawnToolPutsOneBlockInEachFreeCell()
    {
        // The first drag fills x = 0 to 3, which is four blocks. The second, from 2 to 5, overlaps
        // 2 and 3, so only 4 and 5 are added: 4 + 2 = 6 children.
        Use("SpawnTool", 0f, 0f, 3f, 0f);
        Drag(2f, 0f, 5f, 0f);

        Assert.Equal(6, Level.childCount);
        for (var x = 0; x < 6; x++)
            Assert.False(Designer.IsPositionFree(new Vector3(x, 0f, 0f)));
    }

    [Fact]
    public void RemoveToolErasesEachCellItCrosses()
    {
        Use("SpawnTool", 0f, 0f, 3f, 0f);
        // Removing x = 1 to 2 from the blocks at 0 to 3 leaves the ones at 0 and 3. That gives 2
        // children, with cell 1 free and cell 3 still taken.
        Use("RemoveTool", 1f, 0f, 2f, 0f);

        Assert.Equal(2, Level.childCount);
        Assert.True(Designer.IsPositionFree(new Vector3(1f, 0f, 0f)));
        Assert.NotNull(Designer.GetObject(new Vector3(3f, 0f, 0f)));
    }

    [Fact]
    public void StartFinishToolPlacesTheStartThenTheFinishThenNothing()
    {
        Use("StartFinishTool", 0f, 2f, 1f, 2f);
        // The first drag put the start on its first cell and the finish on its last. This second
        // drag, with the tool still current, must add nothing, so the count stays at 2.
        Drag(3f, 3f, 4f, 3f);

        Assert.Equal(2, Level.childCount);
        Near(new Vector3(0f, 2f, 0f), Designer.FindObjectByType(ELevelObjectType.Start).Position);
        Near(new Vector3(1f, 2f, 0f), Designer.FindObjectByType(ELevelObjectType.Finish).Position);
    }

    [Fact]
    public void APressHeldOnOneCellPlacesOnlyTheStart()
    {
        Click("StartFinishTool");
        // Press and release happen at the same point, 0.1 s apart, followed by one frame. The
        // gesture covers a single cell, and only the start appears.
        Host.Mouse(new Vector3(2f, 2f), true);
        Program.Wait(0.1f);
        Host.Mouse(new Vector3(2f, 2f), false);
        Host.Frame(0.02f);

        Assert.Equal(1, Level.childCount);
        Assert.Null(Designer.FindObjectByType(ELevelObjectType.Finish));
    }

    [Fact]
    public void CameraToolPansByTheDragTimesItsSpeed()
    {
        Use("CameraTool", 0f, 0f, 5f, 0f);
        // The expected position is absolute, not an offset from where the camera began.
        Near(new Vector3(8f, 0f, -10f), Find("SceneCamera").transform.position);
    }

    [Fact]
    public void PaletteOpensOnTheToolsGroupAndToggles()
    {
        Click("MechanismsTool");
        Assert.NotNull(Find("MechanismsGroup"));
        Assert.Null(Find("BlocksGroup"));
        Assert.Null(Find("TriggersGroup"));

        // Before the toggle only the clicked tool's group is found. After TogglePalitra the whole
        // Palette object is no longer found.
        Find("Palitra").SendMessage("TogglePalitra");
        Assert.Null(Find("Palette"));
    }

    [Fact]
    public void CreateNewEmptiesTheLevelAndRenamesIt()
    {
        string renamed = null;
        // The handler is subscribed before CreateNew so the rename it raises is caught. If no
        // rename is raised, renamed stays null and the check fails.
        Designer.OnLevelNameChanged += designer => renamed = designer.LevelFileName;
        Use("SpawnTool", 0f, 0f, 1f, 0f);

        Designer.CreateNew();

        Assert.Equal(0, Level.childCount);
        Assert.Equal("Untitled", renamed);
        Assert.True(Designer.IsPositionFree(Vector3.zero));
    }

    [Fact]
    public void SavedLevelLoadsBackOnTheGrid()
    {
        // Two blocks, then a start and a finish, go into the file. The expected child names after
        // loading follow that placing order.
        Use("SpawnTool", 0f, 0f, 1f, 0f);
        Use("StartFinishTool", 0f, 2f, 1f, 2f);
        Designer.SaveToFile(SavedLevel);
        Designer.CreateNew();

        Designer.LoadFromFile(SavedLevel);

        Assert.Equal(new[] { "Block(Clone)", "Block(Clone)", "Start(Clone)", "Finish(Clone)" },
            Enumerable.Range(0, Level.childCount).Select(i => Level.GetChild(i).name));
        Assert.True(Designer.ValidateLevel());
        Assert.False(Designer.IsPositionFree(new Vector3(1f, 0f, 0f)));
        // Removing the finish at (1,2) leaves only a start, so validation fails again. This shows
        // that loaded objects sit on the grid like placed ones.
        Use("RemoveTool", 1f, 2f, 1f, 2f);
        Assert.False(Designer.ValidateLevel());
    }

    [Fact]
    public void LoadingAMissingFileChangesNothing()
    {
        Use("SpawnTool", 0f, 0f, 1f, 0f);
        // File.Delete does not throw when the file is absent, so this only makes sure the name
        // points at nothing.
        File.Delete("missing.level");

        Designer.LoadFromFile("missing.level");

        // The two blocks placed before the failed load are still there.
        Assert.Equal(2, Level.childCount);
        Assert.False(Designer.IsPositionFree(Vector3.zero));
    }

    [Fact]
    public void ValidationReportsEachMissingStartAndFinish()
    {
        Assert.False(Designer.ValidateLevel());
        // Count reads everything logged since the test began, so these numbers are running totals.
        // After the first check there is one error of each kind.
        Assert.Equal(1, Count("Error: The level has no start"));
        Assert.Equal(1, Count("Error: The level has no finish"));

        Use("StartFinishTool", 0f, 2f, 0f, 2f);
        Assert.False(Designer.ValidateLevel());
        // This places only a start, since press and release fall on the same cell. The second
        // check then logs just the finish error again: the start count stays at 1 and the finish
        // count goes to 2.
        Assert.Equal(1, Count("Error: The level has no start"));
        Assert.Equal(2, Count("Error: The level has no finish"));
    }

    [Fact]
    public void ComplexObjectTakesAllItsCellsAndLeavesThemTogether()
    {
        // Anchored at (5,5) with cell offsets (1,0) and (0,1), the object covers (5,5), (6,5) and
        // (5,6). GetObject at any of those cells returns it.
        var complex = new GameObject("Complex").AddComponent<ComplexObject>();
        complex.Position = new Vector3(5f, 5f, 0f);
        complex.cells = new[] { new Vector3(1f, 0f, 0f), new Vector3(0f, 1f, 0f) };
        Designer.AddObject(complex);
        Assert.Same(complex, Designer.GetObject(new Vector3(5f, 6f, 0f)));

        // Removing through one covered cell, (6,5), frees every cell the object covered and
        // destroys it.
        Designer.RemoveObject(new Vector3(6f, 5f, 0f));

        Assert.True(Designer.IsPositionFree(new Vector3(5f, 5f, 0f)));
        Assert.True(Designer.IsPositionFree(new Vector3(5f, 6f, 0f)));
        Assert.True(complex == null);
    }

    [Fact]
    public void BackToTheMainMenu()
    {
        // Leaving goes through the designer's own exit, checked by the scene name loaded
        // afterwards.
        Designer.ToMainMenu();
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
