using UnityEngine;

public static class GameStorage
{
    // contains the key storage for game values
    const string GAME_KEY_PREFIX = "game.";

    /// <summary>
    /// Get a saved value from game storage by key
    /// note! default value of type String is ""
    /// </summary>
    /// <param name="key">the key for the value we would like to receive</param>
    /// <param name="def">the variable to return if key was not found</param>
    /// <returns> returns a string stored by key </returns>
    public static string GetValue(string key, string def = "")
    {
        // Every key is read under the "game." prefix, so "score" is stored as "game.score".
        string val = Soomla.KeyValueStorage.GetValue(GenerateDBKey(key));
        // A stored empty string counts as missing and also yields the default.
        if (string.IsNullOrEmpty(val))
        {
            val = def;
        }

        return val;
    }
    /// <summary>
    /// Get a saved value from game storage by key
    /// note! default value of type Int is 0
    /// </summary>
    /// <param name="key">the key for the value we would like to receive</param>
    /// <param name="def">the variable to return if key was not found</param>
    /// <returns> returns an int stored by key </returns>
    public static int GetValue(string key, int def = 0)
    {
        // Throws if the stored text is not an integer, for example a saved float like "2.5".
        return System.Convert.ToInt32(GetValue(key, System.Convert.ToString(def)));
    }

    /// <summary>
    /// Get a saved value from game storage by key
    /// note! default value of type float is 0f
    /// </summary>
    /// <param name="key">the key for the value we would like to receive</param>
    /// <param name="def">the variable to return if key was not found</param>
    /// <returns> returns a float stored by key </returns>
    public static float GetValue(string key, float def = 0f)
    {
        // Parsing uses the current culture, so a value saved as "1.5" may fail to read where the
        // decimal separator is a comma.
        return (float)System.Convert.ToDouble(GetValue(key, System.Convert.ToString(def)));
    }

    /// <summary>
    /// Get a saved value from game storage by key
    /// note! default value of type boolean is false
    /// </summary>
    /// <param name="key">the key for the value we would like to receive</param>
    /// <param name="def">the variable to return if key was not found</param>
    /// <returns> returns a boolean stored by key </returns>
    public static bool GetValue(string key, bool def = false)
    {
        // Accepts only "True" or "False" text, case ignored; anything else throws.
        return System.Convert.ToBoolean(GetValue(key,System.Convert.ToString(def)));
    }

    /// <summary>
    /// saves a string variable by key to the game storage module
    /// </summary>
    /// <param name="key">the key which is going to be the identifier</param>
    /// <param name="val"> the new saved value of key </param>
    public static void SetValue(string key, string val)
    {
        // Storing an empty string here reads back as the default, not as empty.
        Soomla.KeyValueStorage.SetValue(GenerateDBKey(key), val);
    }

    /// <summary>
    /// saves a Int variable by key to the game storage module
    /// </summary>
    /// <param name="key">the key which is going to be the identifier</param>
    /// <param name="val"> the new saved value of key </param>
    public static void SetValue(string key, int val)
    {
        SetValue(key, System.Convert.ToString(val));
    }

    /// <summary>
    /// saves a float variable by key to the game storage module
    /// </summary>
    /// <param name="key">the key which is going to be the identifier</param>
    /// <param name="val"> the new saved value of key </param>
    public static void SetValue(string key, float val)
    {
        // Written with the current culture, so the matching float GetValue must run under the same
        // culture.
        SetValue(key, System.Convert.ToString(val));
    }

    /// <summary>
    /// saves a boolean variable by key to the game storage module
    /// </summary>
    /// <param name="key">the key which is going to be the identifier</param>
    /// <param name="val"> the new saved value of key </param>
    public static void SetValue(string key, bool val)
    {
        // Stored as "True" or "False", which the bool GetValue reads back.
        SetValue(key, System.Convert.ToString(val));
    }

    /// <summary>
    /// Deletes a Game Storage variable by named key
    /// </summary>
    /// <param name="key">the key to delete</param>
    public static void DeleteKeyValue(string key)
    {
        // Removes only the prefixed key; keys stored without the prefix are untouched.
        Soomla.KeyValueStorage.DeleteKeyValue(GenerateDBKey(key));
    }
    /// <summary>
    /// Function that prefixes the key
    /// </summary>
    /// <param name="key"> the key we would like to prefix</param>
    /// <returns> returns the prefixed key </returns>
    private static string GenerateDBKey(string key)
    {
        // Plain concatenation, so a key that already starts with "game." gets the prefix twice.
        return string.Format("{0}{1}", GAME_KEY_PREFIX, key);
    }
}
