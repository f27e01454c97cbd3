namespace VoxeltoUnity.Saving
{
    /// <summary>
    /// A value kept in PlayerPrefs under Key: read once on first use, written on every set.
    /// </summary>
    public abstract class Saving<T>
    {
        public string Key { get; private set; }
        public T DefaultValue { get; private set; }

        T value;
        bool loaded;

        public Saving(string key, T defaultValue)
        {
            Key = key;
            DefaultValue = defaultValue;
        }

        public T Value
        {
            get
            {
                if (!loaded)
                {
                    value = GetValueFromPref();
                    loaded = true;
                }
                return value;
            }
            set
            {
                this.value = value;
                loaded = true;
                SetValueToPref();
            }
        }

        protected abstract T GetValueFromPref();

        protected abstract void SetValueToPref();
    }
}
