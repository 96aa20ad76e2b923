using UnityEngine;

/// <summary>
/// Lose panel, shown by switching its object on.
/// </summary>
public class PanelLose : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }

    public void showPanelLose() {
        gameObject.SetActive(true);
    }
}
