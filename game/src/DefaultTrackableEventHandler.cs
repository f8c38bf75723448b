/*
 * Shows or hides a Vuforia trackable's content and caps how many markers show content at once
 * through GetMaxFramemarkerNumber. Each loss is delayed by one second, and a marker found again
 * within that second keeps its content. All instances share static lists of shown markers, of
 * markers queued while the cap was full, and of trackables awaiting their delayed loss. A lost
 * shown marker re-offers the queued ones to OnTrackableStateChanged to fill its slot, and image
 * targets stay hidden while any marker is shown.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class DefaultTrackableEventHandler : MonoBehaviour,
                                            ITrackableEventHandler
{
    #region PUBLIC_MEMBER_VARIABLES
    /// <summary>
    /// Set when a marker was queued because the cap was full; OnTrackingLost re-offers queued
    /// markers only while it is true.
    /// </summary>
    public static bool overMaxFramemarkerNum = false;
    #endregion // PUBLIC_MEMBER_VARIABLES
	
	#region PRIVATE_MEMBER_VARIABLES
    private TrackableBehaviour mTrackableBehaviour;
    /// <summary>
    /// Markers detected while the cap was full; they stay hidden until re-offered.
    /// </summary>
    public static List<ITrackableEventHandler> trackableMarker = new List<ITrackableEventHandler>();
    /// <summary>
    /// Markers currently showing content; its Count is copied into currentFramemarkerNumber after
    /// each change.
    /// </summary>
    public static List<ITrackableEventHandler> trackableShow = new List<ITrackableEventHandler>();
    /// <summary>
    /// Trackables whose loss is scheduled but whose Losting call has not yet run.
    /// </summary>
    public static List<ITrackableEventHandler> trackableHide = new List<ITrackableEventHandler>();
    public static List<ITrackableEventHandler> trackableImage = new List<ITrackableEventHandler>();
	
	public static ITrackableEventHandler lastLostTrackable;
	/// <summary>
	/// False only between the start and the end of this instance's OnTrackingLost.
	/// </summary>
	private bool _finishInvoke = true;
	
	#endregion // PRIVATE_MEMBER_VARIABLES

    #region UNITY_MONOBEHAVIOUR_METHODS
    
    void Start()
    {
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }	
		
		// Hides the content at start, so nothing shows before the trackable is first found.
		OnTrackingLost();
    }
    #endregion // UNITY_MONOBEHAVIOUR_METHODS



    #region PUBLIC_METHODS
    /// <summary>
    /// Implementation of the ITrackableEventHandler function called when the
    /// tracking state changes. 
    /// </summary>
    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED)
        {
            if (mTrackableBehaviour.Trackable.Type == TrackableType.MARKER)
            {

                // A marker that is already queued and still waiting out its loss delay is ignored.
                if (trackableHide.Contains (this) && trackableMarker.Contains (this)) {
					return;
				}
                CancelInvoke("Losting");
                trackableHide.Remove(this);

                if (_finishInvoke == false)
                {
                    if (trackableMarker.Contains(lastLostTrackable))
                    {
                        trackableMarker.Remove(lastLostTrackable);
                    }



                    if (trackableShow.Contains(lastLostTrackable))
                    {
                        trackableShow.Remove(lastLostTrackable);
						GetMaxFramemarkerNumber.currentFramemarkerNumber = trackableShow.Count;
                    }

                    // Walks backward, re-offering every queued marker so the first one that fits
                    // under the cap is shown.
                    for (int i = trackableMarker.Count - 1; i >= 0; i--)
                    {
                        trackableMarker[i].OnTrackableStateChanged(TrackableBehaviour.Status.DETECTED, TrackableBehaviour.Status.TRACKED);
                    }

                    trackableHide.Remove(lastLostTrackable);
                }

				// Example: with a cap of 2 and two markers shown, a third is queued, sets the
				// overflow flag and returns with its content still hidden.
				if (GetMaxFramemarkerNumber.currentFramemarkerNumber >= GetMaxFramemarkerNumber.maxFramemarkerNumber) {

					if (!trackableMarker.Contains (this) && !trackableShow.Contains (this)) {
						trackableMarker.Add (this);
						overMaxFramemarkerNum = true;
					}

					return;
				} else {
					overMaxFramemarkerNum = false;
					trackableMarker.Clear ();
				}

                if (!trackableShow.Contains(this))
                {
                    trackableShow.Add(this);
					GetMaxFramemarkerNumber.currentFramemarkerNumber = trackableShow.Count;
                }

				Debug.Log ("GlobleManager.currentFramemarkerNumber=="+GetMaxFramemarkerNumber.currentFramemarkerNumber);
            }
			else
			{
			    // Image targets show nothing while any marker is shown; SetBool listeners receive
			    // true instead.
			    if (GetMaxFramemarkerNumber.currentFramemarkerNumber != 0)
				{
			        Messenger<bool>.Broadcast("SetBool", true, MessengerMode.REQUIRE_LISTENER);
					return;
			    }
			}
            OnTrackingFound();
        }
        else 
        {
			// An image target lost while markers are shown sends SetBool false, the reverse of the
			// true sent when it was found.
			if (GetMaxFramemarkerNumber.currentFramemarkerNumber != 0 && mTrackableBehaviour.Trackable.Type == TrackableType.IMAGE_TARGET) {
                Messenger<bool>.Broadcast("SetBool", false, MessengerMode.REQUIRE_LISTENER);
			}

                trackableHide.Add(this);

				// Content stays visible for one more second; only marker targets cancel this call
				// when found again.
				Invoke ("Losting", 1f);
        }
    }
    #endregion // PUBLIC_METHODS
	
	
	private void Losting()
	{
		OnTrackingLost();
	}
    
    #region PRIVATE_METHODS


    private void OnTrackingFound()
    {

        // Passing true includes inactive children, so their renderers and colliders are switched
        // too.
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

        // Enable rendering:
        foreach (Renderer component in rendererComponents)
            component.enabled = true;

        // Enable colliders:
        foreach (Collider component in colliderComponents)
            component.enabled = true;

        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
    }


    private void OnTrackingLost()
    {
        lastLostTrackable = this;
        _finishInvoke = false;

        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

        // Disable rendering:
        foreach (Renderer component in rendererComponents)
            component.enabled = false;

        // Disable colliders:
        foreach (Collider component in colliderComponents)
            component.enabled = false;
		

        // Only trackables whose name contains FrameMarker free a slot, and only while the count is
        // positive.
        if (mTrackableBehaviour.TrackableName.Contains("FrameMarker") && GetMaxFramemarkerNumber.currentFramemarkerNumber > 0)
        {
            if (trackableShow.Contains(this))
            {
                trackableShow.Remove(this);
				GetMaxFramemarkerNumber.currentFramemarkerNumber = trackableShow.Count;
            }

            if (overMaxFramemarkerNum)
            {
                if (trackableMarker.Contains(this))
                {
                    trackableMarker.Remove(this);
                }

                // Example: with a cap of 2, freeing one slot drops the count to 1, so the first queued
                // marker re-offered here is shown and clears the queue; the others queue again.
                List<ITrackableEventHandler> queued = new List<ITrackableEventHandler>(trackableMarker);
                for (int i = queued.Count - 1; i >= 0; i--)
                {
                    queued[i].OnTrackableStateChanged(TrackableBehaviour.Status.DETECTED, TrackableBehaviour.Status.TRACKED);
                }
            }
        }
	
        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");

        _finishInvoke = true;
		trackableHide.Remove (this);
    }
    #endregion // PRIVATE_METHODS
}
