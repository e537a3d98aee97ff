using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
    /// <summary>
    /// Caches fonts loaded from Resources/game_fonts, keyed by the mapped font name.
    /// </summary>
    public class SCFontManager
    {
        public Dictionary<string, Font> mFontPool;

        public SCFontManager()
        {
            mFontPool = new Dictionary<string, Font>();
            // Arial is loaded up front because getFontByName falls back to it for any font that
            // fails to load.
            Font lFnt = Resources.Load("game_fonts/Arial") as Font;
            if (lFnt != null)
            {
                mFontPool.Add("Arial", lFnt);
            }
        }

        private static SCFontManager instance;

        public static SCFontManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SCFontManager();
                }
                return instance;
            }
        }

        ~SCFontManager()
        {
            mFontPool.Clear();
        }

        /// <summary>
        /// Order matters: longer names such as "ArialRounded" and "Futura-Medium" are checked
        /// before their shorter prefixes; any unmatched name maps to "Arial".
        /// </summary>
        public static string mapInNameToFontname(string inName)
        {
            string fontName = "Arial";
            if (inName.Contains("MarkerFelt"))
            {
                fontName = "MarkerFelt";
            }
            else if (inName.Contains("ArialRounded"))
            {
                fontName = "ArialRounded";
            }
            else if (inName.Contains("Futura-CondensedExtraBold"))
            {
                fontName = "Futura-condensed-extrabold";
            }
            else if (inName.Contains("Futura-Medium"))
            {
                fontName = "Futura-medium";
            }
            else if (inName.Contains("Futura"))
            {
                fontName = "Futura";
            }
            else if (inName.Contains("Helvetica-Bold"))
            {
                fontName = "Helvetica-Bold";
            }
            else if (inName.Contains("Helvetica"))
            {
                fontName = "Helvetica";
            }
            else if (inName.Contains("Zapfino"))
            {
                fontName = "Zapfino";
            }
            return fontName;
        }

        public static Font getFontByName(string inName)
        {
            Font lFnt = null;
            inName = mapInNameToFontname(inName);

            if (Instance.mFontPool.ContainsKey(inName) == true)
            {
                lFnt = Instance.mFontPool[inName];
            }
            else
            {
                Font lNewFnt = Resources.Load("game_fonts/" + inName) as Font;
                // A missing font returns Arial without caching the miss, so the load is retried on
                // every call; this throws if Arial itself failed to load in the constructor.
                if (lNewFnt == null)
                {
                    lNewFnt = Instance.mFontPool["Arial"];
                }
                else
                {
                    Instance.mFontPool.Add(inName, lNewFnt);
                }

                lFnt = lNewFnt;
            }


            return lFnt;
        }
    }
}
