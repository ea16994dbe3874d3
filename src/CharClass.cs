/*
 * Holds one character class: its name, a float table for each stat, and the names of the weapons
 * and armor it may use.
 */
using System.Collections.Generic;

namespace RPGEngine1._0
{
    class CharClass
    {
        public string name;
        public List<string> usableWeapons;
        public List<string> usableArmor;
        public float[] endurance, strength, speed, intelligence, accuracy, nextLevelXP, maxMagic, maxHealth;
        /// <summary>
        /// The caller's arrays and lists are stored by reference, not copied, so later changes to
        /// them show up through this object.
        /// </summary>
        public CharClass(string name, float[] endurance, float[] strength, float[] speed, float[] intelligence, float[] accuracy, 
            float[] nextLevelXP, float[] maxMagic, float[] maxHealth,
            List<string> usableWeapons, List<string> usableArmor)
        {
            this.name = name;
            this.usableArmor = usableArmor;
            this.usableWeapons = usableWeapons;
            this.endurance = endurance;
            this.strength = strength;
            this.speed = speed;
            this.intelligence = intelligence;
            this.accuracy = accuracy;
            this.nextLevelXP = nextLevelXP;
            this.maxHealth = maxHealth;
            this.maxMagic = maxMagic;
        }
        
    }
}
