/*
 * Keeps the party in four fixed slots, filled from the front, along with the shared sheet of face
 * icons. LoadContent must run before any other member is used, because it creates the slot array
 * they read.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine1._0
{
    class PartyHandler
    {

        /// <summary>
        /// An array with all the members of the party.
        /// </summary>
        public static PartyMember[] members;

        /// <summary>
        /// The faces of for the party members.
        /// </summary>
        public static IconSheet faces;

        public static int NumberOfMembers
        {
            get
            {
                // Counts the filled slots at the front and stops at the first empty one. Slots [A,
                // null, B, null] give 1, even though B is present.
                int number = 0;
                for (int i = 0; i < 4; i++)
                {
                    if (members[i] != null)
                    {
                        number++;
                    }
                    else
                    {
                        break;
                    }
                }
                return number;
            }
        }

        /// <summary>
        /// Loads the faces icon sheet.
        /// </summary>
        public static void LoadContent()
        {
            faces = new IconSheet(SpriteLoader.GetSprite(@"Characters\Faces\faces"), 48, 48);
            members = new PartyMember[4];
        }

        public static void AddPartyMember(PartyMember newMember)
        {
            // Takes the first empty slot; if all four slots are filled, the new member is not
            // stored.
            for (int i = 0; i < 4; i++)
            {
                if (members[i] == null)
                {
                    members[i] = newMember;
                    break;
                }
            }
        }


        public static bool ContainsMember(string name)
        {
            // Unlike NumberOfMembers, this checks every slot and skips the empty ones, so it finds
            // a member placed after a gap.
            for(int i = 0; i < 4; i++)
            {
                if (members[i] != null && members[i].name == name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
