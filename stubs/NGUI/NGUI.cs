/*
 * Replacement for the UI toolkit the game's screens use (NGUI): widgets keep their state and draw
 * nothing. A click arrives as the OnClick message (the host's `send OBJECT OnClick`).
 */
using System.Linq;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour { }

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
    public float sliderValue = 1f;
}

public class UIPanel : MonoBehaviour
{
    public Vector4 clipRange;
    public void Refresh() { }
}

/// <summary>Lays its children out in rows of maxPerLine (0: one row) when repositionNow is set.</summary>
public class UIGrid : MonoBehaviour
{
    public int maxPerLine;
    public float cellWidth = 200f, cellHeight = 200f;
    public bool repositionNow;

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        int i = 0;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf) continue;
            int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
            child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, child.localPosition.z);
            i++;
        }
    }
}

public class UIButtonSound : MonoBehaviour
{
    public float volume = 1f;
}

/// <summary>A button whose background sprite follows its state.</summary>
public class UIImageButton : MonoBehaviour
{
    public string normalSprite, hoverSprite, pressedSprite;
}

/// <summary>Sends functionName to target (itself when unset) when clicked.</summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (enabled && !string.IsNullOrEmpty(functionName))
            (target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>A click flips it; in a radio group (radioButtonRoot) checking one unchecks the others,
/// and a checked one stays checked. Each change sends OnActivate with the new state to itself.</summary>
public class UICheckbox : MonoBehaviour
{
    public Transform radioButtonRoot;
    bool mChecked;

    public bool isChecked
    {
        get { return mChecked; }
        set
        {
            if (radioButtonRoot == null || value) Set(value);
        }
    }

    void OnClick()
    {
        if (enabled) isChecked = !isChecked;
    }

    void Set(bool state)
    {
        if (mChecked == state) return;
        if (radioButtonRoot != null && state)
            foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
                if (other != this && other.radioButtonRoot == radioButtonRoot) other.Set(false);
        mChecked = state;
        gameObject.SendMessage("OnActivate", state, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>Moves a value from its start to its end over duration seconds of game time, once played
/// (forward, or back from the end); the easing method is kept, the motion is linear.</summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut, Faster }
    public Style style;
    public Method method;
    public float duration = 1f;
    float factor;
    bool forward = true, playing;

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.factor = 0f;
        tween.Play(true);
        return tween;
    }

    public void Play(bool forward)
    {
        this.forward = forward;
        playing = true;
        enabled = true;
    }

    void Update()
    {
        if (!playing) return;
        factor = duration <= 0f ? 1f : Mathf.Clamp01(factor + Time.deltaTime / duration);
        Sample(forward ? factor : 1f - factor);
        if (factor >= 1f) playing = false;
    }

    protected abstract void Sample(float t);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    public Vector3 position { get { return transform.localPosition; } set { transform.localPosition = value; } }
    protected override void Sample(float t) { position = Vector3.Lerp(from, to, t); }
}

/// <summary>The game's flag on the toolkit's tween button: whether a click is being played.</summary>
public class UIButtonTween : MonoBehaviour
{
    public static bool isOnclick;
}

/// <summary>The toolkit's on-screen log; here it goes to the engine's log.</summary>
public static class NGUIDebug
{
    public static void Log(string text) { Debug.Log(text); }
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
