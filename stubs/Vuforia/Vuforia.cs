/*
 * Stand-in for the AR camera plug-in (Vuforia): trackables whose registered handlers are told
 * TRACKED or lost when the host says the camera found or lost them.
 */
using System.Collections.Generic;
using UnityEngine;

public enum TrackableType { MARKER, IMAGE_TARGET }

public interface ITrackableEventHandler
{
    void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class Trackable
{
    public TrackableType Type;
    public string Name;
}

public class TrackableBehaviour : MonoBehaviour
{
    public enum Status { UNKNOWN, NOT_FOUND, UNDEFINED, DETECTED, TRACKED }

    public Trackable Trackable = new Trackable();
    public string TrackableName { get { return Trackable.Name ?? name; } }
    public Status CurrentStatus = Status.NOT_FOUND;
    readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

    public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

    /// <summary>The camera finds (TRACKED) or loses (NOT_FOUND) this trackable.</summary>
    public void OnTrackerUpdate(Status newStatus)
    {
        Status previous = CurrentStatus;
        CurrentStatus = newStatus;
        foreach (ITrackableEventHandler handler in handlers.ToArray()) handler.OnTrackableStateChanged(previous, newStatus);
    }
}
