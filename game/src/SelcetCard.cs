/*
 * Switches between three card book panels. SpriteBook shows only Book[0], ItemCardBook only
 * Book[1] and SkillCardBook only Book[2], and any other name changes nothing.
 */
using UnityEngine;

public class SelcetCard : MonoBehaviour
{

    public GameObject[] Book;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Each case activates one Book recursively and deactivates the other two, so the array needs
    /// three entries.
    /// </summary>
    private void SpriteBook(string BookName)
    {
        switch (BookName)
        {
            case "SpriteBook":
                Book[0].SetActiveRecursively(true);
                Book[1].SetActiveRecursively(false);
                Book[2].SetActiveRecursively(false);
                break;
            case "ItemCardBook":
                Book[0].SetActiveRecursively(false);
                Book[1].SetActiveRecursively(true);
                Book[2].SetActiveRecursively(false);
                break;
            case "SkillCardBook":
                Book[0].SetActiveRecursively(false);
                Book[1].SetActiveRecursively(false);
                Book[2].SetActiveRecursively(true);
                break;
            default:
                break;
        }
    }

   
}
