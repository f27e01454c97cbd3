/*
 * Saves a Color in PlayerPrefs as four float entries named Key plus .r, .g, .b and .a, using the
 * read and write hooks of the Saving<Color> base class. Any channel missing from the prefs falls
 * back to that channel of DefaultValue.
 */
using UnityEngine;

namespace VoxeltoUnity.Saving
{
    public class SavingColor : Saving<Color>
    {
        public SavingColor(string key, Color defaultValue) : base(key, defaultValue) { }

        protected override Color GetValueFromPref()
        {
            return new Color(
                PlayerPrefs.GetFloat(Key + ".r", DefaultValue.r),
                PlayerPrefs.GetFloat(Key + ".g", DefaultValue.g),
                PlayerPrefs.GetFloat(Key + ".b", DefaultValue.b),
                PlayerPrefs.GetFloat(Key + ".a", DefaultValue.a)
                );
        }

        protected override void SetValueToPref()
        {
            PlayerPrefs.SetFloat(Key + ".r", Value.r);
            PlayerPrefs.SetFloat(Key + ".g", Value.g);
            PlayerPrefs.SetFloat(Key + ".b", Value.b);
            PlayerPrefs.SetFloat(Key + ".a", Value.a);
        }

        /// <summary>
        /// Lets a SavingColor be passed wherever a Color is expected, by returning its current
        /// Value.
        /// </summary>
        public static implicit operator Color(SavingColor value)
        {
            return value.Value;
        }
    }
}
