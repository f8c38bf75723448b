/*
 * Bundles one sprite, one skill and one item card, each created empty so no field starts null.
 */
using Card;
namespace Fight
{
    public class Character
    {
        public SpriteCardInfo spriteCard;
        public SkillCardInfo skillCard;
        public ItemCardInfo itemCard;

        public Character()
        {
            spriteCard = new SpriteCardInfo();
            skillCard = new SkillCardInfo();
            itemCard = new ItemCardInfo();
        }
    }
}
