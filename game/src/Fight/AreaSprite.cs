/*
 * Holds one area's sprite card list, which starts out empty.
 */
using System.Collections.Generic;
using Card;
namespace Fight
{
    public class AreaSprite
    {
        public List<SpriteCardInfo> spriteCard = new List<SpriteCardInfo>();
    }
}
