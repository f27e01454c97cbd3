/*
 * Saves a Vector2 in PlayerPrefs as two floats under Key.x and Key.y, through the read and write
 * hooks of the Saving<Vector2> base class. Each axis falls back to DefaultValue when it is
 * missing.
 */
using UnityEngine;

namespace VoxeltoUnity.Saving
{
    public class SavingVector2 : Saving<Vector2>
    {
        public SavingVector2(string key, Vector2 defaultValue) : base(key, defaultValue) { }

        protected override Vector2 GetValueFromPref()
        {
            return new Vector2(
                PlayerPrefs.GetFloat(Key + ".x", DefaultValue.x),
                PlayerPrefs.GetFloat(Key + ".y", DefaultValue.y)
                );
        }

        protected override void SetValueToPref()
        {
            PlayerPrefs.SetFloat(Key + ".x", Value.x);
            PlayerPrefs.SetFloat(Key + ".y", Value.y);
        }

        /// <summary>
        /// Converts implicitly to its current Value.
        /// </summary>
        public static implicit operator Vector2(SavingVector2 value)
        {
            return value.Value;
        }
    }
}
