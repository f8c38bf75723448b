/*
 * Listens for the "MainSceneUpdateView" message while enabled, and refreshes the main screen at
 * start and on each broadcast.
 */
using UnityEngine;


public class MainSceneUpdateView : MonoBehaviour
{
    private void OnEnable()
    {
        Messenger.AddListener("MainSceneUpdateView", UpdateView);
    }


    private void OnDisable()
    {
        Messenger.RemoveListener("MainSceneUpdateView", UpdateView);
    }


    private void Start()
    {
        UpdateView();
    }


    private void UpdateView()
    {
    }
}
