/*
 * Builds sprite lookup tables from an atlas listing at startup and resolves texture file names to
 * sprites, sizes and UV rectangles, falling back to loading from Resources. Awake splits three
 * parallel serialized lists into tables for "@2x", "_100" and plain entries keyed "path/fileName",
 * then clears the lists and unloads unused assets. The atlas lookups strip a fixed
 * "Data/Textures/" prefix length and the extension. They then try the "@2x" key on retina, the
 * "_100" key when extension-named textures are set, and the plain key, in that order.
 * GetSpriteForPath repeats that order against CTextureManager and Resources.Load and registers
 * what it finds with the manager.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    public class SCSpriteSheetController : MonoBehaviour
    {
        /// <summary>
        /// Parallel lists matched by index: Awake pairs mTextureNames[i] with mTextureSprites[i]
        /// and mTextureSizes[i], so they need at least as many sprites and sizes as names. A name
        /// may have the form "path$fileName"; otherwise it is taken whole as the file name.
        /// </summary>
        public List<Sprite> mTextureSprites = new List<Sprite>();
        public List<string> mTextureNames = new List<string>();
        public List<Vector2> mTextureSizes = new List<Vector2>();

        private Dictionary<string, Sprite> m2xTextureTable = new Dictionary<string, Sprite>();
        private Dictionary<string, Sprite> m_100TextureTable = new Dictionary<string, Sprite>();
        private Dictionary<string, Sprite> mGeneralTextureTable = new Dictionary<string, Sprite>();
        /// <summary>
        /// Maps key to path for the "_100" entries that Awake skipped; those names are also the
        /// only ones left in mTextureNames.
        /// </summary>
        private Dictionary<string, string> mDiscardedTextures = new Dictionary<string, string>();

        /// <summary>
        /// Original size for every key accepted by one of the three tables, added only when the
        /// table accepted it, so a duplicate keeps the first size.
        /// </summary>
        private Dictionary<string, Vector2> mSpriteOriginalSizes = new Dictionary<string, Vector2>();

        //Turn into a singleton
        private static SCSpriteSheetController s_globalRef = null;
        /// <summary>
        /// Returns the cached instance, or else finds a GameObject named SCSpriteSheetController or
        /// creates one under the interface parent. Awake also assigns s_globalRef, so any instance
        /// that wakes replaces the cached one.
        /// </summary>
        public static SCSpriteSheetController SharedInstance()
        {
            if (s_globalRef == null)
            {
                GameObject otherParent = InterfaceUtility.GetInterfaceUtilityParent();
                GameObject globalSCController = GameObject.Find("SCSpriteSheetController");
                if (globalSCController == null)
                {
                    globalSCController = new GameObject("SCSpriteSheetController");
                    globalSCController.transform.parent = otherParent.transform;
                    s_globalRef = globalSCController.AddComponent<SCSpriteSheetController>();
                }
                else
                {
                    s_globalRef = globalSCController.GetComponent<SCSpriteSheetController>();
                }
            }
            return s_globalRef;
        }

        private void Awake()
        {
            s_globalRef = this;
            m2xTextureTable.Clear();
            m_100TextureTable.Clear();
            mGeneralTextureTable.Clear();
            mDiscardedTextures.Clear();
            mSpriteOriginalSizes.Clear();

            int index = 0;
            string[] SKU = {"terrain", "character"};
            // Only on a retina iPad are "_100" terrain and character entries kept.
            bool ipadRetina = SCDeviceManager.Instance.IsRetina() && SCDeviceManager.Instance.IsIpad();
            foreach (string name in mTextureNames)
            {
                //String parsing
                int retinaIndex = name.IndexOf("$");
                string path = null;
                string fileName = name;
                // Requiring retinaIndex > 0 means that a leading '$', or no '$', leaves path null
                // and the whole name as the file name. The key then becomes "/" + fileName, since
                // concatenating null adds nothing.
                if (retinaIndex > 0)
                {
                    path = name.Substring(0, retinaIndex);

                    //Get the SKU/ObjectType
                    int dashIndex = path.IndexOf("-");
                    // Only the part before the first '-' is kept, e.g. "ui-extra" becomes "ui".
                    if (dashIndex >= 0)
                    {
                        path = path.Substring(0, dashIndex);
                    }

                    // A path carrying a resolution suffix is cut at its last '_', e.g. "ui_100"
                    // becomes "ui". Taking the substring of name gives the same result as taking
                    // it of path, because path is a prefix of name.
                    if (path.Contains("@2x") || path.Contains("_100"))
                    {
                        int duplicatedPartIndex = path.LastIndexOf('_');
                        if (duplicatedPartIndex >= 0)
                        {
                            path = name.Substring(0, duplicatedPartIndex);
                        }
                    }

                    fileName = name.Substring(retinaIndex + 1);
                }

                bool resourceTexture = false;
                // resourceTexture is true when path contains "terrain" or "character"; with no
                // path it stays false.
                for (int i = 0; i < SKU.Length; i++)
                {
                    if (path != null && path.Contains(SKU[i]))
                    {
                        resourceTexture = true;
                    }
                }

                Sprite sprite = mTextureSprites[index];
                string nameString = path + "/" + fileName;
                // The order of checks matters: a file name containing both "_100" and "@2x" goes
                // to the "_100" table.
                if (fileName.Contains("_100"))
                {
                    // A "_100" terrain or character entry on any device other than a retina iPad
                    // is left in mTextureNames and recorded below as discarded; every other "_100"
                    // entry is stored.
                    if (resourceTexture == false || (resourceTexture && ipadRetina)) //SD: only ipad: retina or not retina;  HD: all  ipad: retina or not retina & iphone: retina or not retina
                    {
                        // On a duplicate key, the first sprite and size are kept and only a log
                        // line is written. The name is still blanked, so it is not counted as
                        // discarded.
                        if (m_100TextureTable.ContainsKey(nameString) == false)
                        {
                            m_100TextureTable.Add(nameString, sprite);
                            mSpriteOriginalSizes.Add(nameString, mTextureSizes[index]);
                        }
                        else
                        {
                            DebugLog.Log("Duplicate Key : " + nameString);
                        }

                        //Remove from the general pack
                        mTextureNames[index] = string.Empty;
                    }
                }
                else if (fileName.Contains("@2x"))
                {
                    if (m2xTextureTable.ContainsKey(nameString) == false)
                    {
                        m2xTextureTable.Add(nameString, sprite);
                        mSpriteOriginalSizes.Add(nameString, mTextureSizes[index]);
                    }
                    else
                    {
                        DebugLog.Log("Duplicate Key : " + nameString);
                    }

                    //Remove from the general pack
                    mTextureNames[index] = string.Empty;
                }
                else
                {
                    if (mGeneralTextureTable.ContainsKey(nameString) == false)
                    {
                        mGeneralTextureTable.Add(nameString, sprite);
                        mSpriteOriginalSizes.Add(nameString, mTextureSizes[index]);
                    }
                    else
                    {
                        DebugLog.Log("Duplicate Key : " + nameString);
                    }

                    //Remove from the general pack
                    mTextureNames[index] = string.Empty;
                }

                // Only names not blanked above reach here, which are the skipped "_100" resource
                // entries.
                if (mTextureNames[index] != string.Empty)
                {
                    if (mDiscardedTextures.ContainsKey(nameString) == false)
                    {
                        mDiscardedTextures.Add(nameString, path);
                    }
                    else
                    {
                        DebugLog.Log("Duplicate Key : " + nameString);
                    }
                }

                ++index;
            }

            //Remove empty ones
            mTextureNames.RemoveAll(delegate(string name) { return name == string.Empty; });

            //Release unnecessary assets
            mTextureSprites.Clear();
            // After this, mTextureNames holds only the discarded names and the sprite and size
            // lists are empty. The tables are then the only references this component keeps to the
            // kept sprites, which lets the unload below free the rest.
            mTextureSizes.Clear();


            //Remove references
            Resources.UnloadUnusedAssets();
            System.GC.Collect(); //Force GC
        }

        /// <summary>
        /// Tries the atlas tables through GetSpriteForFileName. Only when they find nothing and
        /// CheckResource is set does it call GetSpriteForPath, passing the full name with its
        /// prefix and extension. A null or empty name returns null.
        /// </summary>
        public Sprite GetSprite(string inFileName, bool CheckResource = false, bool isRhombus = false)
        {
            Sprite sprite = null;
            if (!string.IsNullOrEmpty(inFileName))
            {
                Sprite texture2d = GetSpriteForFileName(inFileName);
                if (texture2d)
                {
                    sprite = texture2d;
                }
                else if (CheckResource)
                {
                    sprite = GetSpriteForPath(inFileName, isRhombus);
                }
            }
            return sprite;
        }

        /// <summary>
        /// For a texture that is a sprite of a sheet: the sprite's name and its rectangle in the
        /// sheet as texture coordinates (0 to 1). False when the texture is no such sprite.
        /// </summary>
        public bool GetSpriteNameAndUVForTextureName(string inTextureName, out string outSpriteName, out Rect outUV)
        {
            outSpriteName = string.Empty;
            outUV = new Rect(0, 0, 0, 0);
            // GetSprite is called without CheckResource, so only the atlas tables are searched.
            Sprite sprite = GetSprite(inTextureName);
            if (sprite == null || sprite.texture == null || sprite.texture.width == 0 || sprite.texture.height == 0)
            {
                return false;
            }
            Rect rect = sprite.rect;
            outSpriteName = sprite.name;
            // The pixel rectangle is divided by the texture size: rect (64, 128, 32, 32) on a 256
            // by 512 texture gives (0.25, 0.25, 0.125, 0.0625).
            outUV = new Rect(rect.x / sprite.texture.width, rect.y / sprite.texture.height, rect.width / sprite.texture.width, rect.height / sprite.texture.height);
            return true;
        }

        /// <summary>
        /// Returns the texture that holds the atlas sprite. There is no Resources fallback, so a
        /// name missing from the tables gives null.
        /// </summary>
        public Texture2D LoadTextureWithFile(string inFileName)
        {
            Texture2D texture = null;
            if (!string.IsNullOrEmpty(inFileName))
            {
                Sprite sprite = GetSpriteForFileName(inFileName);
                if (sprite)
                {
                    texture = sprite.texture;
                }
            }

            return texture;
        }

        /// <summary>
        /// Drops the first 14 characters without checking what they are, and everything from the
        /// last '.': "Data/Textures/ui/btn.png" gives "ui/btn". A name with no '.' after those
        /// characters returns null. Callers pass only non-empty names.
        /// </summary>
        Sprite GetSpriteForFileName(string inFileName)
        {
            string fileName = string.Empty;
            Sprite texture2d = null;

            int pathPrefixLength = "Data/Textures/".Length;
            if (inFileName.Length > pathPrefixLength)
            {
                int ext = inFileName.LastIndexOf('.');
                if (ext > pathPrefixLength)
                {
                    fileName = inFileName.Substring(pathPrefixLength, ext - pathPrefixLength);
                    texture2d = GetTextureForFileNameFromAtlas(fileName);
                }
            }

            return texture2d;
        }

        /// <summary>
        /// Parses the name like GetSpriteForFileName and tries keys in the same order as
        /// GetTextureForFileNameFromAtlas. Vector2.zero means not found, because TryGetValue writes
        /// the default on a miss. A stored size of zero is also treated as missing, so the next
        /// suffix is tried.
        /// </summary>
        public Vector2 GetSpriteSizeForFileName(string inSpriteName)
        {
            Vector2 sizevec = Vector2.zero;
            if (inSpriteName.Length > 0)
            {
                int pathPrefixLength = "Data/Textures/".Length;
                if (inSpriteName.Length > pathPrefixLength)
                {
                    int ext = inSpriteName.LastIndexOf('.');
                    if (ext > pathPrefixLength)
                    {
                        string fileName = inSpriteName.Substring(pathPrefixLength, ext - pathPrefixLength);

                        if (SCUtilities.IsRetina())
                        {
                            string retinaName = fileName + "@2x";
                            mSpriteOriginalSizes.TryGetValue(retinaName, out sizevec);
                        }

                        if (sizevec == Vector2.zero && CGameManagerWrapper.IsExtensionNameTexturesSet())
                        {
                            string lowResName = fileName + "_100";
                            mSpriteOriginalSizes.TryGetValue(lowResName, out sizevec);
                        }

                        if (sizevec == Vector2.zero)
                        {
                            mSpriteOriginalSizes.TryGetValue(fileName, out sizevec);
                        }
                    }
                }
            }
            return sizevec;
        }

        /// <summary>
        /// Each step runs only while nothing has been found. For example, "ui/btn" on retina looks
        /// up "ui/btn@2x" first, then "ui/btn_100" if extension names are set, then "ui/btn".
        /// </summary>
        Sprite GetTextureForFileNameFromAtlas(string inName)
        {
            Sprite texture2d = null;

            //Get from the atlas
            string spriteNameString = inName;

            //Get retina version if possible
            if (SCUtilities.IsRetina())
            {
                spriteNameString = inName + "@2x";
                m2xTextureTable.TryGetValue(spriteNameString, out texture2d);
            }

            //Get adhoc version if possible
            if (texture2d == null && CGameManagerWrapper.IsExtensionNameTexturesSet())
            {
                spriteNameString = inName + "_100";
                m_100TextureTable.TryGetValue(spriteNameString, out texture2d);
            }

            //Check normal ones
            if (texture2d == null)
            {
                mGeneralTextureTable.TryGetValue(inName, out texture2d);
            }
            return texture2d;
        }

        /// <summary>
        /// Strips only the extension (a '.' at index 0 is kept) and uses the rest, prefix included,
        /// as the Resources path. Each candidate is looked up by name in CTextureManager first and
        /// loaded from Resources only if it is absent there. fullPath ends as the last candidate
        /// that was tried.
        /// </summary>
        Sprite GetSpriteForPath(string inPath, bool isRhombus = false)
        {
            int ext = inPath.LastIndexOf('.');
            string fileExt = string.Empty;
            if (ext > 0)
            {
                //Get extension and trim
                fileExt = inPath.Substring(ext, inPath.Length - ext);
                inPath = inPath.Substring(0, ext);
            }

            string fullPath = inPath;
            string normalPath = fullPath;
            Sprite sprite = null;
            // keepSprite stays true on every path but one: it becomes false only when the rhombus
            // variant is already in the manager, so that sprite is not added again.
            bool keepSprite = true;
            if (SCUtilities.IsRetina())
            {
                //Make retina filename
                fullPath += "@2x";

                //Try to retrieve from the created one
                sprite = CTextureManager.Instance().GetSpriteByName(fullPath);

                //Load if not found
                if (null == sprite)
                {
                    sprite = UnityEngine.Resources.Load(fullPath, typeof (Sprite)) as Sprite;
                }
            }

            if (sprite == null)
            {
                if (CGameManagerWrapper.IsExtensionNameTexturesSet())
                {
                    fullPath = inPath + "_100";
                    sprite = CTextureManager.Instance().GetSpriteByName(fullPath);

                    //Load if not found
                    if (null == sprite)
                    {
                        sprite = UnityEngine.Resources.Load(fullPath, typeof (Sprite)) as Sprite;
                        if (sprite == null)
                        {
                            // Falling back resets fullPath, so the key registered below matches
                            // the plain path that was loaded.
                            fullPath = normalPath;
                            sprite = CTextureManager.Instance().GetSpriteByName(fullPath);

                            if (sprite == null)
                            {
                                sprite = UnityEngine.Resources.Load(fullPath, typeof (Sprite)) as Sprite;
                                if (null != sprite)
                                {
                                    keepSprite = true;
                                }
                            }
                        }
                        else
                        {
                            keepSprite = true;
                        }
                    }
                }
                else
                {
                    fullPath = normalPath;

                    sprite = CTextureManager.Instance().GetSpriteByName(fullPath);

                    if (sprite == null)
                    {
                        sprite = UnityEngine.Resources.Load(fullPath, typeof (Sprite)) as Sprite;
                        if (null != sprite)
                        {
                            keepSprite = true;
                        }
                    }
                }
            }
            else
            {
                keepSprite = true;
            }

            // Rhombus tiles use a "_nu" variant, taken from the manager under fullPath + "_nu" if
            // it is there, and otherwise searched for among the sprites that LoadAll finds at
            // fullPath.
            if(isRhombus)
            {
                Sprite sprite_nu = CTextureManager.Instance().GetSpriteByName(fullPath+"_nu");

                if(sprite_nu==null)
                {
                    UnityEngine.Object[] anObjectT = null;
                    anObjectT = UnityEngine.Resources.LoadAll<Sprite>(fullPath);
                    fullPath += "_nu";
                    // The search runs only when LoadAll returns more than one sprite, and with
                    // several "_nu" matches the last one wins. Otherwise the sprite found earlier
                    // is kept, but it is registered under the "_nu" key, since fullPath was
                    // already extended.
                    if (anObjectT.Length > 1)
                    {
                        for (int i = 0; i < anObjectT.Length; i++)
                        {

                            if (anObjectT[i].name.Contains("_nu"))
                            {
                                sprite = anObjectT[i] as Sprite;
                                keepSprite = true;
                            }
                        }
                    }
                }
                else
                {
                    sprite = sprite_nu;
                    keepSprite = false;
                }
            }

            // Registers the sprite under fullPath, the candidate that the steps above ended on.
            if (keepSprite == true)
            {
                CTextureManager.Instance().AddSprite(sprite, fullPath);
            }

            // Sprites whose name contains "floor" are neither retained nor given a recorded path.
            // All others are retained by sprite name on each call that returns them, and fullPath
            // is recorded for that name.
            if (null != sprite && false == sprite.name.Contains("floor"))
            {
                CTextureManager.Instance().Retain(sprite.name);
                CTextureManager.Instance().addFullSpritePath(sprite.name, fullPath);
            }
            return sprite;
        }
    }
}
