/*
 * Holds a static slot for one sprite card info that any script can reach; Start is empty.
 */
using UnityEngine;

namespace GameSpace
{
    public class Game : MonoBehaviour
    {

        public static Card.SpriteCardInfo spriteCardInfo;
        // Use this for initialization
        void Start()
        {

        }

    }

}
