/*
 * Saves a Vector3 in PlayerPrefs as three floats under Key.x, Key.y and Key.z, through the read
 * and write hooks of the Saving<Vector3> base class.
 */
using UnityEngine;

namespace VoxeltoUnity.Saving
{
    public class SavingVector3 : Saving<Vector3>
    {
        public SavingVector3(string key, Vector3 defaultValue) : base(key, defaultValue) { }

        protected override Vector3 GetValueFromPref()
        {
            // Each axis is read on its own, so a store that holds only Key.x returns that x with
            // the default y and z.
            return new Vector3(
                PlayerPrefs.GetFloat(Key + ".x", DefaultValue.x),
                PlayerPrefs.GetFloat(Key + ".y", DefaultValue.y),
                PlayerPrefs.GetFloat(Key + ".z", DefaultValue.z)
                );
        }

        protected override void SetValueToPref()
        {
            PlayerPrefs.SetFloat(Key + ".x", Value.x);
            PlayerPrefs.SetFloat(Key + ".y", Value.y);
            PlayerPrefs.SetFloat(Key + ".z", Value.z);
        }

        /// <summary>
        /// Converts implicitly to its current Value.
        /// </summary>
        public static implicit operator Vector3(SavingVector3 value)
        {
            return value.Value;
        }
    }
}
