using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows panels by name under a UI root that has one child per E_UI_Layer.
/// </summary>
public class UIManager : SingletonBase<UIManager>
{
    private GameObject uiRoot;
    private readonly Dictionary<string, MonoBehaviour> panels = new Dictionary<string, MonoBehaviour>();

    public void ShowPanel<T>(string panelName, E_UI_Layer layer, System.Action<T> callBack) where T : MonoBehaviour, new()
    {
        // The root goes with its scene, and its panels with it
        if (uiRoot == null)
        {
            uiRoot = new GameObject("UI");
            foreach (E_UI_Layer uiLayer in System.Enum.GetValues(typeof(E_UI_Layer)))
            {
                new GameObject(uiLayer.ToString()).transform.SetParent(uiRoot.transform);
            }
            panels.Clear();
        }

        T panel;
        if (panels.TryGetValue(panelName, out var shown))
        {
            panel = (T)shown;
            // Off, then on: a panel that is still shown runs its OnEnable afresh
            panel.gameObject.SetActive(false);
            panel.gameObject.SetActive(true);
        }
        else
        {
            GameObject panelObject = new GameObject(panelName);
            panelObject.transform.SetParent(uiRoot.transform.GetChild((int)layer));
            panel = panelObject.AddComponent<T>();
            panels.Add(panelName, panel);
        }

        callBack?.Invoke(panel);
    }
}
