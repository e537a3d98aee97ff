/*
 * Keeps a user id in Unity PlayerPrefs and in a small file in a hidden folder, through one eagerly
 * created singleton. The PlayerPrefs read prefers the stored key and falls back to two Android
 * device ids, and a separate key holds an older id. The file writer puts the id in the persistent
 * data folder and, on Android, also in internal, app external and shared external storage. The
 * file reader checks the persistent folder first and searches those Android locations only when
 * that gives no usable value. The sync flag is a plain property with no logic of its own.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
    public class SCUIDManager
    {
        /// <summary>
        /// Built by the static initializer, and the private constructor allows no other instance.
        /// </summary>
        private static readonly SCUIDManager instance = new SCUIDManager();
        /// <summary>
        /// Starts false, and only the IsIDSynced setter changes it.
        /// </summary>
        private bool mIsIDSynced;

        /// <summary>
        /// Appended to a storage root, and then kUIDSaveFile is appended; for example, root /data
        /// gives the folder /data/.starchef/ with the file inside it.
        /// </summary>
        const string kUIDSavePath = "/.starchef/";
        const string kUIDSaveFile = ".mongo.id";

        private SCUIDManager()
        {
            mIsIDSynced = false;
        }

        public bool IsIDSynced
        {
            get { return mIsIDSynced; }
            set { mIsIDSynced = value; }
        }

        public static SCUIDManager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Writes the value under the old_game_id key and always returns an empty string.
        /// </summary>
        public string StoreUIDToStore(string inUIDVal)
        {
            PlayerPrefs.SetString("old_game_id", inUIDVal);
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty string when the key has never been set.
        /// </summary>
        public string GetOldUIDFromStore()
        {
            string retVal = string.Empty;
            if (PlayerPrefs.HasKey("old_game_id"))
            {
                retVal = PlayerPrefs.GetString("old_game_id");
            }
            return retVal;
        }

        /// <summary>
        /// Takes the first non-empty value among game_id from PlayerPrefs, GetAndroidADID and
        /// GetAndroidID. If all three are empty, whatever GetAndroidID returned is passed back.
        /// </summary>
        public string GetUIDFromStore()
        {
            string retVal = string.Empty;
            
			string lUID = PlayerPrefs.GetString("game_id", string.Empty);
			if(System.String.IsNullOrEmpty(lUID))
			{
				lUID = SCUtilities.GetAndroidADID();
			}
			if(System.String.IsNullOrEmpty(lUID))
			{
				lUID = SCUtilities.GetAndroidID();
			}
			retVal = lUID;

            return retVal;
        }

        public void ResetUIDInStore()
        {
        }

        public bool CanSaveToUID()
        {
            return true;
        }

        /// <summary>
        /// Writes the id to every folder in the list, creating the .starchef folder when it is
        /// absent. A failure writing one file is swallowed, so the remaining folders are still
        /// tried. Directory.CreateDirectory sits outside the try, so an exception there ends the
        /// loop.
        /// </summary>
        private void StoreUIDToFile(string inUIDVal)
        {
            List<string> lPersistentFolderList = new List<string>();
            lPersistentFolderList.Add(Application.persistentDataPath);

            // Expanded the locations to search for the id
            // ID is supposed to be stored in external memory
            if (Application.platform == RuntimePlatform.Android)
            {
                #region Analysis disable once UseUsingStatement
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    string lCanonicalIntPath, lCanonicalExtPath;
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        using (AndroidJavaObject file = jo.Call<AndroidJavaObject>("getFilesDir"))
                            lCanonicalIntPath = file.Call<String>("getCanonicalPath");
                        // getExternalFilesDir can return null when external storage is
                        // unavailable, which the null guard covers.
                        using (AndroidJavaObject file = jo.Call<AndroidJavaObject>("getExternalFilesDir", null))
                            lCanonicalExtPath = file != null ? file.Call<String>("getCanonicalPath") : null;
                    }
                    lPersistentFolderList.Add(lCanonicalIntPath);
                    // The Contains check keeps the external path out when it equals one already
                    // listed, so the same file is not written twice.
                    if ( lCanonicalExtPath != null && ! lPersistentFolderList.Contains(lCanonicalExtPath) )
                        lPersistentFolderList.Add(lCanonicalExtPath);
                }

                AndroidJavaClass jEnv = new AndroidJavaClass("android.os.Environment");
                string extDirectory = string.Empty;
                using (AndroidJavaObject jExtStorageDir = jEnv.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
                    extDirectory = jExtStorageDir.Call<string>("getPath"); // can return null or empty for 'no device/no extsdcard' or 'no permission'

                string storageState = jEnv.CallStatic<string>("getExternalStorageState"); //state of the storage is also important to know
                AndroidJavaObject fileObj = new AndroidJavaObject("java.io.File", extDirectory);
                bool writable = fileObj.Call<bool>("canWrite");

                // The shared root is added only when the state string is mounted and the directory
                // reports it can be written.
                if (storageState.Equals("mounted") && false != writable)
                {
                    lPersistentFolderList.Add(extDirectory);
                }
                #endregion
            }

            for (int lIndex = 0; lIndex < lPersistentFolderList.Count; lIndex ++)
            {
                string lParentStrChefPath = lPersistentFolderList[lIndex];
                string lFileName = lParentStrChefPath + kUIDSavePath;
                if ( ! Directory.Exists(lFileName) )
                {
                    Directory.CreateDirectory(lFileName);
                }                

                string lUIDFile = lFileName + kUIDSaveFile;

                try 
                {
                    // OpenOrCreate does not truncate. Writing abc over abcdef leaves abc on the
                    // first line and ef on the next, and readers use only the first line.
                    FileStream lFs = new FileStream(lUIDFile, FileMode.OpenOrCreate, FileAccess.Write);
                    StreamWriter lSWr = new StreamWriter(lFs);
                    lSWr.WriteLine(inUIDVal);
                    lSWr.Close();
                    lFs.Close();
                }
                catch(Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reads the first line of the id file in the persistent data folder. If that file is
        /// absent or its line is empty, a single character or "0", Android devices go on to collect
        /// whichever id files exist in internal, app external and shared external storage, in that
        /// order.
        /// </summary>
        private string GetUIDStringFromFile()
        {
            string retVal = string.Empty;

            string lUIDFile = Application.persistentDataPath + kUIDSavePath + kUIDSaveFile;

            if (File.Exists(lUIDFile))
            {
                FileStream lFs = new FileStream(lUIDFile, FileMode.Open, FileAccess.Read);
                StreamReader lSRdr = new StreamReader(lFs);
                retVal = lSRdr.ReadLine();
                lSRdr.Close();
                lFs.Close();
            }

            // A one-character value such as "5" counts as unusable here, while the loop below
            // accepts any non-empty value other than "0".
            if (string.IsNullOrEmpty(retVal) || retVal.Length <= 1 || retVal.Equals("0"))
            {
                // ID is supposed to be stored in external memory
                if (Application.platform == RuntimePlatform.Android)
                {
                    List<string> lPersistentFolderList = new List<string>();

                    #region Analysis disable once UseUsingStatement
                    // Explicit try/finally blocks dispose each Java object even when a call inside
                    // throws.
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    try
                    {
                        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                        try
                        {
                            AndroidJavaObject file = jo.Call<AndroidJavaObject>("getFilesDir");
                            try
                            {
                                //Trying internal storage
                                string lCanonicalIntPath = file.Call<String>("getCanonicalPath");
                                lUIDFile = lCanonicalIntPath + kUIDSavePath + kUIDSaveFile;

                                if (File.Exists(lUIDFile))
                                {
                                    lPersistentFolderList.Add(lUIDFile);
                                }
                            }
                            finally
                            {
                                if (file != null) ((IDisposable)file).Dispose();
                            }
                            AndroidJavaObject file2 = jo.Call<AndroidJavaObject>("getExternalFilesDir", null);
                            try
                            {
                                //Trying external memory storage
                                string lCanonicalExtPath = file2 != null ? file2.Call<String>("getCanonicalPath") : null;
                                // A null lCanonicalExtPath still concatenates into a path string,
                                // so the null test below is what keeps that path out of the list.
                                lUIDFile = lCanonicalExtPath + kUIDSavePath + kUIDSaveFile;

                                if (lCanonicalExtPath != null && File.Exists(lUIDFile))
                                {
                                    lPersistentFolderList.Add(lUIDFile);
                                }
                            }
                            finally
                            {
                                if (file2 != null) ((IDisposable)file2).Dispose();
                            }
                        }
                        finally
                        {
                            if (jo != null) ((IDisposable)jo).Dispose();
                        }
                    }
                    finally
                    {
                        if (jc != null)
                            ((IDisposable)jc).Dispose();
                    }

                    AndroidJavaClass jEnv = new AndroidJavaClass("android.os.Environment");
                    string extDirectory = string.Empty;
                    using (AndroidJavaObject jExtStorageDir = jEnv.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
                        extDirectory = jExtStorageDir.Call<string>("getPath"); // can return null or empty for 'no device/no extsdcard' or 'no permission'

                    string storageState = jEnv.CallStatic<string>("getExternalStorageState"); //state of the storage is also important to know
                    AndroidJavaObject fileObj = new AndroidJavaObject("java.io.File", extDirectory);
                    bool writable = fileObj.Call<bool>("canWrite");

                    // Shared storage is searched only when it is mounted and writable, the same
                    // test the writer uses.
                    if (storageState.Equals("mounted") && false != writable)
                    {
                        lUIDFile = extDirectory + kUIDSavePath + kUIDSaveFile;
                        
                        if (File.Exists(lUIDFile))
                        {
                            lPersistentFolderList.Add(lUIDFile);
                        }
                    }
					#endregion

                    // Takes the first file with a non-empty id that is not "0". If none qualifies,
                    // the value read from the last file is returned, and a file with no lines
                    // returns null.
                    for (int lIndex = 0; lIndex < lPersistentFolderList.Count; lIndex ++)
                    {
                        string lParentStrChefPath = lPersistentFolderList[lIndex];
                        FileStream lFs = new FileStream(lParentStrChefPath, FileMode.Open, FileAccess.Read);
                        StreamReader lSRdr = new StreamReader(lFs);
                        retVal = lSRdr.ReadLine();
                        lSRdr.Close();
                        lFs.Close();
                        if (!string.IsNullOrEmpty(retVal) && retVal.Equals("0") == false)
                        {
                            break;
                        }
                    }
                }
            }

            return retVal;
        }
    }
}
