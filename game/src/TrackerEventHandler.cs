/*
 * Registers itself with the QCARBehaviour on its GameObject, if one exists; both tracker callbacks
 * are empty.
 */
using UnityEngine;
public class TrackerEventHandler : MonoBehaviour, ITrackerEventHandler
{
private void Start()
{
    QCARBehaviour qcar = GetComponent<QCARBehaviour>();
    if (qcar)
    {
        qcar.RegisterTrackerEventHandler(this);
    }
}
public void OnInitialized()
{
}
public void OnTrackablesUpdated()
{
}
}
