using Microsoft.Xna.Framework;

namespace RPGEngine1._0
{
    /// <summary>
    /// A partymember is a character that can leverl up,
    /// get experience points, and use weapons and armor.
    /// </summary>
    class PartyMember
    {

        public int level;
        public string name;
        public Point face;
        public CharClass classType;


        public float currentMagicPoints;
        public float currentHealth;
        public float currentXP;

        public Armor currentHelmet;
        public Armor currentChest;
        public Armor currentShoulder;
        public Armor currentHand;
        public Armor currentPants;
        public Armor currentShoe;
        public Armor currentRing;
        public Weapon currentWeapon;

        public float Endurance
        {
            // Every stat is read from the class arrays at the current level, so level must stay
            // inside those arrays.
            get { return classType.endurance[level]; }
        }

        public float Strength
        {
            get { return classType.strength[level]; }
        }

        public float Speed
        {
            get { return classType.speed[level]; }
        }

        public float Intelligence
        {
            get { return classType.intelligence[level]; }
        }

        public float Accuracy
        {
            get { return classType.accuracy[level]; }
        }

        public float NextLevelXP
        {
            get { return classType.nextLevelXP[level]; }
        }
        public float MaxHealth
        {
            get { return classType.maxHealth[level]; }
        }

        public float MaxMagic
        {
            get { return classType.maxMagic[level]; }
        }
        
        /// <summary>
        /// The party members constructor.
        /// </summary>
        /// <param name="startLevel"></param>
        /// <param name="name"></param>
        /// <param name="face"></param>
        /// <param name="classType"></param>
        public PartyMember(int startLevel, string name, Point face, CharClass classType)
        {
            level = startLevel;
            this.face = face;
            this.name = name;
            this.classType = classType;
            // classType and level must be assigned before this, because MaxHealth and MaxMagic
            // read them.
            currentHealth = MaxHealth;
            currentMagicPoints = MaxMagic;
            currentXP = 0;
        }

        /// <summary>
        /// Determines if the player can use a certain piece of armor.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool CanEquipItem(Armor item)
        {
            // Allowed when the armor's own classType appears in this class's usableArmor list.
            return classType.usableArmor.Contains(item.classType);
        }

        /// <summary>
        /// Hurts the player and factors in defense.
        /// </summary>
        /// <param name="damage"></param>
        public void Hurt(float damage)
        {
            // Subtracts the defense of the six worn armor slots, then Endurance. Ring and weapon
            // are not counted. Damage 20 with chest 5, helmet 3 and Endurance 4 removes 8.
            float trueDamage = damage;
            if (currentChest != null)
            {
                trueDamage -= currentChest.defense;
            }
            if (currentHand != null)
            {
                trueDamage -= currentHand.defense;

            }
            if (currentHelmet != null)
            {
                trueDamage -= currentHelmet.defense;
            }
            if (currentShoulder != null)
            {
                trueDamage -= currentShoulder.defense;

            }
            if (currentPants != null)
            {
                trueDamage -= currentPants.defense;
            }
            if (currentShoe != null)
            {
                trueDamage -= currentShoe.defense;
            }

            trueDamage -= Endurance;

            // Clamped at 0, so defense higher than the damage never restores health.
            currentHealth -= MathHelper.Max(0, trueDamage);

        }

        /// <summary>
        /// Add experience to the player
        /// </summary>
        /// <param name="xp">The amount of XP gained.</param>
        public void AddExperience(int xp)
        {
            currentXP += xp;
            // Loops to allow several level-ups from one gain, re-reading NextLevelXP after each
            // new level and carrying the remainder. With 100 then 150 needed, +300 ends two levels
            // up with 50 XP.
            while (currentXP >= NextLevelXP)
            {
                currentXP -= NextLevelXP;
                level++;
            }
        }

    }

}
