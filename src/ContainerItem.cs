/*
 * Abstract Unity component that shows module data in a label when ModuleData is assigned;
 * subclasses must implement selection handling.
 */
using UnityEngine;

public abstract class ContainerItem : MonoBehaviour
{
    public UISprite backSprite;
    public UISprite iconSprite;
    public UILabel textLabel;
    protected BaseModuleData moduleData;

    public BaseModuleData ModuleData
    {
        get
        {
            return moduleData;
        }
        set
        {
            moduleData = value;
            // Assigning null stores null but leaves the label showing its previous text.
            if (moduleData != null)
            {
                textLabel.text = moduleData.ToString();
            }
        }
    }

    protected abstract void OnSelect(bool selected);
}
