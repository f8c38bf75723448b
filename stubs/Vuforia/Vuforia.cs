/*
 * Stand-in for the AR camera plug-in (Vuforia): trackables (frame markers with an id, image targets
 * with a name) whose registered handlers are told TRACKED or lost when the host says the camera
 * found or lost them, and a camera behaviour that gives its tracker event handlers their update
 * each frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum TrackableType { MARKER, IMAGE_TARGET }

public interface ITrackableEventHandler
{
    void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public interface ITrackerEventHandler
{
    void OnInitialized();
    void OnTrackablesUpdated();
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
    public virtual string TrackableName { get { return Trackable.Name ?? name; } }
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

/// <summary>A frame marker: its trackable is named FrameMarker and its id.</summary>
public class MarkerBehaviour : TrackableBehaviour
{
    public int mMarkerID;
    public MarkerBehaviour() { Trackable.Type = TrackableType.MARKER; }
    public override string TrackableName { get { return "FrameMarker" + mMarkerID; } }
}

public class ImageTargetBehaviour : TrackableBehaviour
{
    public ImageTargetBehaviour() { Trackable.Type = TrackableType.IMAGE_TARGET; }
    public Trackable ImageTarget { get { return Trackable; } }
}

/// <summary>Hides the trackable's own mesh on the device; here there is nothing to hide.</summary>
public class TurnOffBehaviour : MonoBehaviour { }

/// <summary>The AR camera: tells its tracker event handlers it is initialised, then updates them each frame.</summary>
public class QCARBehaviour : MonoBehaviour
{
    readonly List<ITrackerEventHandler> handlers = new List<ITrackerEventHandler>();

    public void RegisterTrackerEventHandler(ITrackerEventHandler handler)
    {
        handlers.Add(handler);
        handler.OnInitialized();
    }

    void Update()
    {
        foreach (ITrackerEventHandler handler in handlers.ToArray()) handler.OnTrackablesUpdated();
    }
}

public static class QCARManagerImpl
{
    /// <summary>How many trackables the camera sees now.</summary>
    public static int porScenetargetNum
    {
        get
        {
            return Object.FindSceneObjectsOfType(typeof(TrackableBehaviour)).Cast<TrackableBehaviour>()
                .Count(t => t.CurrentStatus == TrackableBehaviour.Status.TRACKED);
        }
    }
}
