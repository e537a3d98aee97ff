/*
 * Provides a single shared object for reading, storing and resetting a UID. Reading passes through
 * to StarChef.SCUtilities.GetIMIEID(), storing returns an empty string whatever it is given,
 * resetting has no effect, and saving is always reported as allowed.
 */
using UnityEngine;
using System.Security.Cryptography;

//********************************
//
//	singleton class that wraps SCU stuff
//	
//********************************
public class SCUIDManager
{
    //********************************
    //
    //  Singleton class
    //
    //********************************

    private SCUIDManager()
    {

    }

    /// <summary>
    /// Created once, when the type is initialized, so every Instance call returns this same object.
    /// </summary>
    private static readonly SCUIDManager instance = new SCUIDManager();

    public static SCUIDManager Instance
    {
        get
        {
            return instance;
        }
    }

    //********************************
    // StoreUIDToStore
    //
    //********************************

    public string StoreUIDToStore(string inUIDVal, bool shouldUpdate = false)
    {
        // Neither argument affects the result.
        return string.Empty;
    }

    //********************************
    // GetUIDFromStore
    //
    //********************************

    public string GetUIDFromStore()
    {
        // The value comes straight from the utility call.
        return StarChef.SCUtilities.GetIMIEID();
    }

    //********************************
    // ResetUIDInStore
    //
    //********************************

    public void ResetUIDInStore()
    {
    }

    public bool CanSaveToUID() { return true; }

}//end class
