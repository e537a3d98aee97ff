/*
 * Restyles a render element to match a game entity, mostly by rewriting image names on the element
 * and its children so they point into the folder the entity manager gives for the entity's type
 * and subtype. A utility item is routed by entity type, and decorative items again by subtype; a
 * character entity only gets a chef image. With a detail schema, the parent graphic is cleared,
 * each child's relative image name is prefixed, entity alpha is applied, and named output and
 * animation places are hidden, shown or restyled. Without a schema, the element gets one image
 * built from the entity's first image name.
 */
using System.Collections.Generic;
using Neuron;

namespace StarChef {

    public partial class SCGameObjectManager {

        /// <summary>
        /// Brings inElement in line with inEntity. A utility item goes through the switch on its
        /// entity type, and any other entity is tried as a character in the else branch at the end.
        /// Child image names are rewritten only when SCUtilities.IsAssetPath rejects them, so names
        /// that already count as asset paths keep their text and only get visibility and alpha
        /// changes. Entity types the switch does not list reach the default case and leave the
        /// element untouched. A null element never reaches any branch that changes it.
        /// </summary>
        public void UpdateElementDetailsForEntity(CRenderElement inElement, SCGameEntity inEntity) {
            // The as cast gives null both for a null entity and for an entity that is not a
            // utility item. Either way the condition below fails and control moves to the
            // character branch.
            SCUtilityItem utilitEntity = (inEntity as SCUtilityItem);

            if (inElement != null && utilitEntity != null) {
                SCGameEntityTypes entityType = inEntity.GetEntityType();
                // imagePath is the folder for this exact type and subtype. Most branches below
                // build full paths as imagePath + "/" + name, and a few cases swap in other
                // folders for specific images or animations. The subtype is cast to int for this
                // lookup but compared as uint elsewhere.
                string imagePath = SCGameEntityManager.Instance.GetImagePath(entityType, (int)inEntity.GetEntitySubType());
                // Each case handles one entity type, or a group of them for terrain, traffic and
                // parking lot parts. Most cases first split on UsesDetailSchema: schema items
                // restyle their children, while items without a schema get one image on the parent
                // itself.
                switch (entityType) {
                    case SCGameEntityTypes.eSCGameEntityTypeDecorative: {
                            // The decorative subtype chooses which naming rule the child images
                            // follow. Some subtypes swap a numeric suffix, some replace part of a
                            // name, and some only prefix the folder.
                            uint entitySubType = utilitEntity.GetEntitySubType();
                            //if we are using schema then find the new elements
                            if (utilitEntity.UsesDetailSchema()) {
                                // Only the entity's first image name is read. In several subtypes
                                // below, its text after the last underscore becomes the suffix
                                // that replaces part of each child image name.
                                string imageName = utilitEntity.GetImageName(0);
                                // Large counters and large walls take the fullest path. The parent
                                // is cleared, output places are hidden and restyled, and child
                                // names get a numeric suffix swap. After that, every animation
                                // place is hidden.
                                if (entitySubType == (uint)EnviromentSubType.EnviromentSubTypeLargeCounterSC ||
                                    entitySubType == (uint)EnviromentSubType.EnviromentSubTypeLargeCounterNS ||
                                    entitySubType == (uint)EnviromentSubType.EnviromentSubTypeWallLargeSC ||
                                    entitySubType == (uint)EnviromentSubType.EnviromentSubTypeWallLargeNS) {
                                    string fileName = string.Empty;
                                    int currentInd = -1;
                                    int startInd = imageName.LastIndexOf("_", System.StringComparison.OrdinalIgnoreCase);
                                    if (startInd != -1) {
                                        // fileName is the text after the last underscore of
                                        // imageName, or stays empty when there is no underscore.
                                        // For example, imageName "counter_0003" gives fileName
                                        // "0003". The same fileName is reused for every child
                                        // below.
                                        fileName = imageName.Substring(startInd + 1, imageName.Length - (startInd + 1));
                                    }
                                    // The parent's own graphic is cleared and its color set to the
                                    // clear color, so only the children draw the item. The same
                                    // two steps open most schema branches in this method.
                                    inElement.ClearGraphics();
                                    inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                    // In each output place entry, every child named by its tags is
                                    // hidden first, whatever the key. The key checks that follow
                                    // then restyle some of those children without making them
                                    // visible again.
                                    Dictionary<string, List<int>> PlaceTags = utilitEntity.GetOutputPlaces();
                                    foreach (KeyValuePair<string, List<int>> keyValue in PlaceTags) {
                                        List<int> modifierHolder = keyValue.Value;
                                        for (int ind = 0; ind < modifierHolder.Count; ++ind) {
                                            CRenderElement pageElement = inElement.ChildWithTag((uint)modifierHolder[ind]);
                                            if (pageElement != null) {
                                                pageElement.SetIsVisible(false);
                                            }
                                        }
                                        // Each plate position child has its graphics replaced by
                                        // one fixed plate image. It stays hidden from the step
                                        // above, so the image is ready but not drawn.
                                        if (keyValue.Key == "plate_position") {
                                            for (int ind = 0; ind < modifierHolder.Count; ++ind) {
                                                CRenderElement pageElement = inElement.ChildWithTag((uint)modifierHolder[ind]);
                                                if (pageElement != null) {
                                                    List<string> graphicsList = new List<string>();
                                                    graphicsList.Add("assets/images/decorative/tables/plate.png");
                                                    pageElement.SetGraphics(graphicsList);
                                                }
                                            }
                                        }
                                        else if (keyValue.Key == "note_position") {
                                            // Note position children keep their own image name.
                                            // When that name is relative, it goes under the common
                                            // UI folder instead of imagePath. Only the first
                                            // graphic survives, because the list is cleared and
                                            // refilled with the one path.
                                            string imagePath1 = "assets/images/ui_graphics/common";
                                            for (int ind = 0; ind < modifierHolder.Count; ++ind) {
                                                CRenderElement pageElement = inElement.ChildWithTag((uint)modifierHolder[ind]);
                                                if (pageElement != null) {
                                                    List<string> graphicsList = pageElement.GetGraphics();
                                                    if (graphicsList.Count > 0) {
                                                        string path = graphicsList[0];
                                                        if (!SCUtilities.IsAssetPath(path)) {
                                                            path = imagePath1 + "/" + path;
                                                            graphicsList.Clear();
                                                            graphicsList.Add(path);
                                                            pageElement.SetGraphics(graphicsList);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (keyValue.Key == "night_mode") {
                                            // Night mode children get one more hide here. The
                                            // decorative case also hides night mode children again
                                            // after this subtype chain.
                                            List<int> outputPlaceTags = keyValue.Value;
                                            for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                                CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                                if (currentElement != null) {
                                                    currentElement.SetIsVisible(false);
                                                }
                                            }
                                        }
                                    }
                                    // This second pass runs over the direct children. Each child
                                    // with at least one graphic has its first image name
                                    // rewritten, and only that entry is kept. Children with no
                                    // graphics are skipped completely, alpha included.
                                    List<CRenderElement> subElements = inElement.GetSubElements();
                                    int elementCount = subElements.Count;
                                    for (int ind = 0; ind < elementCount; ++ind) {
                                        CRenderElement childRenderElement = subElements[ind];
                                        List<string> graphicsList = childRenderElement.GetGraphics();
                                        if (graphicsList.Count > 0) {
                                            string path = graphicsList[0];
                                            if (!SCUtilities.IsAssetPath(path)) {
                                                // The earlier startInd and currentInd variables are
                                                // reused. They now mark the last underscore and the
                                                // last dot of this child's image name, and both
                                                // marks are needed to cut out the text between them.
                                                startInd = path.LastIndexOf("_", System.StringComparison.OrdinalIgnoreCase);
                                                currentInd = path.LastIndexOf(".", System.StringComparison.OrdinalIgnoreCase);
                                                if (startInd != -1 && currentInd != -1) {
                                                    // fileNamePart2 is the text between the last
                                                    // underscore and the last dot. For "top_0001.png" it
                                                    // is "0001".
                                                    string fileNamePart2 = path.Substring(startInd + 1, (currentInd - startInd) - 1);

                                                    // intString is the entity's fileName read as a
                                                    // number. intString2 stays -1 unless
                                                    // SCUtilities.IsValidNumber accepts the child's
                                                    // suffix, and -1 then blocks the swap below.
                                                    int intString = System.Convert.ToInt32(fileName);
                                                    int intString2 = -1;

                                                    if (SCUtilities.IsValidNumber(fileNamePart2)) {
                                                        intString2 = System.Convert.ToInt32(fileNamePart2);
                                                    }

                                                    // The suffix is swapped only if all of these hold:
                                                    // it is four characters long, starts with a digit,
                                                    // has the same length as fileName, parsed to a
                                                    // number, that number is not above the entity's
                                                    // number, and the entity's number is positive.
                                                    // Example with fileName "0003" and child
                                                    // "top_0001.png": 3 >= 1, so the name becomes
                                                    // "top_0003.png". A child "top_0005.png" keeps its
                                                    // name, because 3 is below 5.
                                                    if (fileNamePart2.Length == 4 && char.IsDigit(fileNamePart2[0]) && fileNamePart2.Length == fileName.Length &&
                                                        intString2 != -1 && intString > 0 && intString >= intString2) {
                                                        // The new name is built from everything up to and
                                                        // including the underscore, then the entity's
                                                        // fileName, then everything from the dot onward.
                                                        // This keeps the extension.
                                                        string preFileString = path.Substring(0, startInd + 1);
                                                        string postFileString = path.Substring(currentInd, (path.Length - currentInd));

                                                        path = preFileString + fileName + postFileString;
                                                    }
                                                }

                                                // A relative name is prefixed with imagePath whether
                                                // or not its suffix changed, and also when the
                                                // underscore or dot was missing. The graphics list
                                                // is then reduced to this single path.
                                                path = imagePath + "/" + path;
                                                graphicsList.Clear();
                                                graphicsList.Add(path);
                                                childRenderElement.SetGraphics(graphicsList);
                                            }
                                            // The entity's first alpha level is applied to every
                                            // child that has graphics. That includes children
                                            // whose image name already counted as an asset path
                                            // and was left as it was.
                                            childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                        }
                                    }
                                    // Every element tagged by any animation place is hidden,
                                    // whether or not its animation is preloaded. This branch loads
                                    // no animations into those elements.
                                    List<SCAnimationPlaceInfo> animationPlaceInfoList = utilitEntity.GetAnimationPlaceInfos();
                                    for (int listInd = 0; listInd < animationPlaceInfoList.Count; ++listInd) {
                                        List<int> tagsList = animationPlaceInfoList[listInd].mTags;
                                        for (int tagInd = 0; tagInd < tagsList.Count; ++tagInd) {
                                            CRenderElement pageElement = inElement.ChildWithTag((uint)tagsList[tagInd]);
                                            if (pageElement != null) {
                                                pageElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                }
                                else if (entitySubType == (uint)EnviromentSubType.EnviromentSubTypeSmallCounterSC ||
                                     entitySubType == (uint)EnviromentSubType.EnviromentSubTypeSmallCounterNS) {
                                    // Small counters clear the parent graphic and prefix their
                                    // children's first image. There is no suffix swap and no
                                    // output place handling, and the parent's color is left as it
                                    // was.
                                    inElement.ClearGraphics();
                                    List<CRenderElement> subElements = inElement.GetSubElements();
                                    int elementCount = subElements.Count;
                                    for (int ind = 0; ind < elementCount; ++ind) {
                                        CRenderElement childRenderElement = subElements[ind];
                                        List<string> graphicsList = childRenderElement.GetGraphics();
                                        if (graphicsList.Count > 0) {
                                            if (!SCUtilities.IsAssetPath(graphicsList[0])) {
                                                string str = graphicsList[0];
                                                // A child whose image contains the candle glow name
                                                // takes its folder from the large counter subtype,
                                                // not from this subtype. The match is a
                                                // case-insensitive search anywhere in the name, so
                                                // the glow name may sit inside a longer file name.
                                                if ((graphicsList[0]).LastIndexOf("candle_glow.png", System.StringComparison.OrdinalIgnoreCase) != -1) {
                                                    string imagePath2 = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)EnviromentSubType.EnviromentSubTypeLargeCounterSC);

                                                    str = imagePath2 + "/" + str;
                                                }
                                                else {
                                                    str = imagePath + "/" + str;
                                                }
                                                graphicsList.Clear();
                                                graphicsList.Add(str);
                                                childRenderElement.SetGraphics(graphicsList);
                                            }
                                            // The entity's alpha is set first, and a candle glow
                                            // child is then raised to high alpha. The check reads
                                            // the list after rewriting, and that list still
                                            // contains the glow name. So it matches freshly
                                            // prefixed paths and names that were already asset
                                            // paths.
                                            childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                            if (graphicsList[0].LastIndexOf("candle_glow.png", System.StringComparison.OrdinalIgnoreCase) != -1) {
                                                childRenderElement.SetTextureAlphaLevel(TextureAlpha.TextureAlphaHigh);
                                            }
                                        }
                                    }
                                    // As with large counters, every element tagged by any
                                    // animation place is hidden and nothing is loaded into it.
                                    List<SCAnimationPlaceInfo> animationPlaceInfoList = utilitEntity.GetAnimationPlaceInfos();
                                    for (int listInd = 0; listInd < animationPlaceInfoList.Count; ++listInd) {
                                        List<int> tagsList = animationPlaceInfoList[listInd].mTags;
                                        for (int tagInd = 0; tagInd < tagsList.Count; ++tagInd) {
                                            CRenderElement pageElement = inElement.ChildWithTag((uint)tagsList[tagInd]);
                                            if (pageElement != null) {
                                                pageElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                }
                                else if (entitySubType == (uint)EnviromentSubType.EnviromentSubTypeMediumCounterSC) {
                                    // Medium counters take fileName from the text after the last
                                    // underscore of the entity's first image name, then clear the
                                    // parent and set it to the clear color before rewriting the
                                    // children.
                                    string fileName = string.Empty;
                                    int startInd = imageName.LastIndexOf("_");
                                    if (startInd != -1) {
                                        fileName = imageName.Substring(startInd + 1, imageName.Length - (startInd + 1));
                                    }
                                    inElement.ClearGraphics();
                                    inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                    List<CRenderElement> subElements = inElement.GetSubElements();
                                    int elementCount = subElements.Count;
                                    for (int ind = 0; ind < elementCount; ++ind) {
                                        CRenderElement childRenderElement = subElements[ind];
                                        List<string> graphicsList = childRenderElement.GetGraphics();
                                        if (graphicsList.Count > 0) {
                                            if (!SCUtilities.IsAssetPath(graphicsList[0])) {
                                                string str = graphicsList[0];
                                                // As in the small counter branch, a candle glow
                                                // image is taken from the large counter folder. Here
                                                // the search uses the plain string overload with no
                                                // comparison type.
                                                if ((graphicsList[0]).LastIndexOf("candle_glow.png") != -1) {
                                                    string ovenImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)EnviromentSubType.EnviromentSubTypeLargeCounterSC);

                                                    str = ovenImagePath + "/" + str;
                                                }
                                                else if ((graphicsList[0]).LastIndexOf("wall") != -1) {
                                                    startInd = str.LastIndexOf("_");
                                                    int currentInd = str.LastIndexOf(".");
                                                    if (startInd != -1 && currentInd != -1) {
                                                        string preFileString = str.Substring(0, startInd);
                                                        string postFileString = str.Substring(startInd, (str.Length - startInd));
                                                        startInd = preFileString.LastIndexOf("_");
                                                        // If the leading part has no underscore of its own,
                                                        // it is kept whole and fileName is joined straight
                                                        // onto it. For example, "wall_0001.png" with
                                                        // fileName "0005" gives "wall0005_0001.png".
                                                        if (startInd != -1) {
                                                            preFileString = preFileString.Substring(0, startInd + 1);
                                                        }

                                                        str = preFileString + fileName + postFileString;
                                                    }
                                                    // The wall name is prefixed with imagePath even when
                                                    // the underscore or dot was missing and the name was
                                                    // not changed.
                                                    str = imagePath + "/" + str;
                                                }
                                                else {
                                                    str = imagePath + "/" + str;
                                                }
                                                graphicsList.Clear();
                                                graphicsList.Add(str);
                                                childRenderElement.SetGraphics(graphicsList);
                                            }
                                            // As in the other counters, the entity's alpha comes
                                            // first and a candle glow child is raised to high
                                            // alpha afterward. Names that were already asset paths
                                            // also get both steps.
                                            childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                            if (graphicsList[0].LastIndexOf("candle_glow.png") != -1) {
                                                childRenderElement.SetTextureAlphaLevel(TextureAlpha.TextureAlphaHigh);
                                            }
                                        }
                                    }
                                }
                                else if (entitySubType == (uint)EnviromentSubType.EnviromentSubTypeWallSC ||
                                         entitySubType == (uint)EnviromentSubType.EnviromentSubTypeWallNS) {
                                    // Walls read fileName the same way, then clear the parent and
                                    // set the clear color. Their children either go to a fixed
                                    // folder by exact name or have the suffix between underscore
                                    // and dot replaced.
                                    string fileName = string.Empty;
                                    int startInd = imageName.LastIndexOf("_");
                                    if (startInd != -1) {
                                        fileName = imageName.Substring(startInd + 1, imageName.Length - (startInd + 1));
                                    }
                                    inElement.ClearGraphics();
                                    inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                    List<CRenderElement> subElements = inElement.GetSubElements();
                                    int elementCount = subElements.Count;
                                    for (int ind = 0; ind < elementCount; ++ind) {
                                        CRenderElement childRenderElement = subElements[ind];
                                        List<string> graphicsList = childRenderElement.GetGraphics();
                                        if (graphicsList.Count > 0) {
                                            string currentPath = graphicsList[0];
                                            if (!SCUtilities.IsAssetPath(currentPath)) {
                                                // Special names here are matched by exact equality,
                                                // so only a bare name is redirected. The coin glow
                                                // goes to the store folder, the car glow to the
                                                // terrain folder, and the candle glow to the large
                                                // counter folder. None of these three gets a suffix
                                                // swap.
                                                if (currentPath == "coin_bounce_glow.png") {
                                                    currentPath = "assets/images/store/" + currentPath;
                                                }
                                                else if (currentPath == "car_glow_night.png") {
                                                    currentPath = "assets/images/terrain/" + currentPath;
                                                }
                                                else if (currentPath == "candle_glow.png") {
                                                    string imagePath2 = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)EnviromentSubType.EnviromentSubTypeLargeCounterSC);
                                                    currentPath = imagePath2 + "/" + currentPath;

                                                }
                                                else {
                                                    // Any other name has the text between its last
                                                    // underscore and its last dot replaced by fileName.
                                                    // With "panel_0001.png" and fileName "0002" the
                                                    // result is "panel_0002.png". If either mark is
                                                    // missing, the name is only prefixed with imagePath.
                                                    startInd = currentPath.LastIndexOf("_");
                                                    int currentInd = currentPath.LastIndexOf(".");
                                                    if (startInd != -1 && currentInd != -1) {
                                                        string preFileString = currentPath.Substring(0, startInd + 1);
                                                        string postFileString = currentPath.Substring(currentInd, (currentPath.Length - currentInd));
                                                        currentPath = preFileString + fileName + postFileString;
                                                    }
                                                    currentPath = imagePath + "/" + currentPath;
                                                }
                                                graphicsList.Clear();
                                                graphicsList.Add(currentPath);
                                                childRenderElement.SetGraphics(graphicsList);

                                            }
                                            // Alpha is applied to every child with graphics, and a
                                            // candle glow child is then raised to high alpha.
                                            // Because the check searches the path, it also matches
                                            // the glow image that now carries the large counter
                                            // folder.
                                            childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                            if (graphicsList[0].LastIndexOf("candle_glow.png") != -1) {
                                                childRenderElement.SetTextureAlphaLevel(TextureAlpha.TextureAlphaHigh);
                                            }
                                        }
                                    }
                                }
                                else if (entitySubType == (uint)EnviromentSubType.EnviromentSubTypeSinkSC ||
                                         entitySubType == (uint)EnviromentSubType.EnviromentSubTypeSinkNS) {
                                    // Sinks use the same suffix replacement as walls. fileNeeded
                                    // is the text after the last underscore of the entity's first
                                    // image name, and it stays empty when there is no underscore.
                                    string fileNeeded = string.Empty;
                                    int pos = imageName.LastIndexOf("_");
                                    if (pos != -1) {
                                        fileNeeded = imageName.Substring(pos + 1, imageName.Length - (pos + 1));
                                    }
                                    inElement.ClearGraphics();
                                    inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                    List<CRenderElement> subElements = inElement.GetSubElements();
                                    int elementCount = subElements.Count;
                                    for (int ind = 0; ind < elementCount; ++ind) {
                                        CRenderElement childRenderElement = subElements[ind];
                                        List<string> graphicsList = childRenderElement.GetGraphics();
                                        if (graphicsList.Count > 0) {
                                            if (!SCUtilities.IsAssetPath(graphicsList[0])) {
                                                string str = graphicsList[0];
                                                // A candle glow child takes the large counter
                                                // folder, as in the other counter branches, and
                                                // skips the suffix replacement.
                                                if ((graphicsList[0]).LastIndexOf("candle_glow.png") != -1) {
                                                    string ovenImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)EnviromentSubType.EnviromentSubTypeLargeCounterSC);
                                                    str = ovenImagePath + "/" + str;
                                                }
                                                else {
                                                    // The text between the last underscore and the last
                                                    // dot is replaced with fileNeeded. For example,
                                                    // "basin_0001.png" with fileNeeded "0004" gives
                                                    // "basin_0004.png", which is then prefixed with
                                                    // imagePath.
                                                    pos = str.LastIndexOf("_");
                                                    int dotpos = str.LastIndexOf(".");
                                                    if (pos != -1 && dotpos != -1) {
                                                        string fileNamePart1 = str.Substring(0, pos + 1);
                                                        string fileNamePart2 = str.Substring(dotpos, str.Length - dotpos);
                                                        str = fileNamePart1 + fileNeeded + fileNamePart2;
                                                    }
                                                    str = imagePath + "/" + str;
                                                }
                                                graphicsList.Clear();
                                                graphicsList.Add(str);
                                                childRenderElement.SetGraphics(graphicsList);
                                            }
                                            // The entity's alpha is set on each sink child with
                                            // graphics, and a candle glow child is then raised to
                                            // high alpha.
                                            childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                            if (graphicsList[0].LastIndexOf("candle_glow.png") != -1) {
                                                childRenderElement.SetTextureAlphaLevel(TextureAlpha.TextureAlphaHigh);
                                            }
                                        }
                                    }
                                }
                                else if (entitySubType == (uint)EnviromentSubType.EnviromentSubTypePassthruSC ||
                                         entitySubType == (uint)EnviromentSubType.EnviromentSubTypePassthruNS) {

                                    // Passthroughs also take fileNeeded from the entity's first
                                    // image name. They then clear the parent and set the clear
                                    // color before rewriting the children.
                                    string fileNeeded = string.Empty;
                                    int pos = imageName.LastIndexOf("_");
                                    if (pos != -1) {
                                        fileNeeded = imageName.Substring(pos + 1, imageName.Length - (pos + 1));
                                    }
                                    inElement.ClearGraphics();
                                    inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                    List<CRenderElement> subElements = inElement.GetSubElements();
                                    int elementCount = subElements.Count;
                                    for (int ind = 0; ind < elementCount; ++ind) {
                                        CRenderElement childRenderElement = subElements[ind];
                                        List<string> graphicsList = childRenderElement.GetGraphics();
                                        if (graphicsList.Count > 0) {
                                            string path = graphicsList[0];
                                            // One exact image name is swapped for the entity's own
                                            // suffix plus ".png". With fileNeeded "0002" the child
                                            // gets "0002.png", which is then prefixed with
                                            // imagePath like any other relative name.
                                            if (path == "pool_chair_blue.png") {
                                                path = fileNeeded + ".png";
                                            }
                                            if (!SCUtilities.IsAssetPath(path)) {
                                                path = imagePath + "/" + path;
                                                graphicsList.Clear();
                                                graphicsList.Add(path);
                                                childRenderElement.SetGraphics(graphicsList);
                                            }
                                        }
                                        // Here alpha is set on every child, including children
                                        // without graphics, because the call sits outside the
                                        // graphics check.
                                        childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                    }
                                }
                                else if (entitySubType == (uint)EnviromentSubType.EnviromentSubTypeCounterRequestSC) {
                                    // Counter request items clear the parent and hide all output
                                    // place children first. After that, popup and pool popup
                                    // places get their callout schemas and text set up.
                                    inElement.ClearGraphics();
                                    inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                    Dictionary<string, List<int>> PlaceTags = utilitEntity.GetOutputPlaces();
                                    foreach (KeyValuePair<string, List<int>> keyValue in PlaceTags) {
                                        List<int> modifierHolder = keyValue.Value;
                                        for (int ind = 0; ind < modifierHolder.Count; ++ind) {
                                            CRenderElement pageElement = inElement.ChildWithTag((uint)modifierHolder[ind]);
                                            if (pageElement != null) {
                                                pageElement.SetIsVisible(false);
                                            }
                                        }
                                        if (keyValue.Key == "popup") {
                                            for (int ind = 0; ind < modifierHolder.Count; ++ind) {
                                                CRenderElement pageElement = inElement.ChildWithTag((uint)modifierHolder[ind]);
                                                if (pageElement != null) {

                                                    // A popup child with no container yet has the recipe
                                                    // request callout schema loaded into it from the
                                                    // tile map scene, and is then hidden with its own
                                                    // graphic and color cleared. On later calls the
                                                    // container already exists, so the schema is loaded
                                                    // only once per element.
                                                    if (pageElement.m_Container == null) {
                                                        SCSchemaManager.Instance.LoadSceneSchemaForElement(pageElement, Instance.GetTileMapScene().renderScene, "terrain/recipe_request_callout");
                                                        pageElement.SetIsVisible(false);
                                                        pageElement.ClearGraphics();
                                                        pageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                                    }
                                                    // Three text children of the popup are looked up by
                                                    // fixed tags, and each gets a text configuration by
                                                    // name. These run on every call, even when the
                                                    // schema was loaded earlier.
                                                    CTextImageElement textElement = pageElement.ChildWithTag<CTextImageElement>(13511, true);
                                                    SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "pp_rcp_rq_ned");
                                                    textElement = pageElement.ChildWithTag<CTextImageElement>(13512, true);
                                                    SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "pp_rcp_rq_btn");
                                                    textElement = pageElement.ChildWithTag<CTextImageElement>(13351, true);
                                                    SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "pp_rcp_rq_hve");
                                                    // The popup's icon container has its graphic cleared
                                                    // and its color set to the clear color, so it draws
                                                    // nothing from here.
                                                    CRenderElement iconContainer = pageElement.ChildWithTag(11513);
                                                    if (iconContainer != null) {
                                                        iconContainer.ClearGraphics();
                                                        iconContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                                    }
                                                }
                                            }
                                        }
                                        else if (keyValue.Key == "popup_r") {
                                            for (int ind = 0; ind < modifierHolder.Count; ++ind) {
                                                CRenderElement pageElement = inElement.ChildWithTag((uint)modifierHolder[ind]);
                                                if (pageElement != null) {

                                                    // The pool callout follows the same load-once rule.
                                                    // On its first load it also gets a tutorial bounce
                                                    // guide animation, which is paused straight away.
                                                    if (pageElement.m_Container == null) {
                                                        SCSchemaManager.Instance.LoadSceneSchemaForElement(pageElement, Instance.GetTileMapScene().renderScene, "terrain/pool_recipe_callout");
                                                        pageElement.SetIsVisible(false);
                                                        pageElement.ClearGraphics();
                                                        pageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                                        SCSchemaManager.Instance.LoadGuideAnimationForElement(pageElement, "guide/attribute_tutorial_bounce", true);
                                                        pageElement.PauseAnimations();
                                                    }
                                                    // Each call clears the pool callout's icon container
                                                    // and sets it to the clear color, whether or not the
                                                    // schema was just loaded.
                                                    CRenderElement iconContainer = pageElement.ChildWithTag(11553);
                                                    if (iconContainer != null) {
                                                        iconContainer.ClearGraphics();
                                                        iconContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Unlike most branches, every graphic entry of a child is
                                    // prefixed, not just the first. The list is written back even
                                    // when empty, and alpha is applied to every child.
                                    List<CRenderElement> subElements = inElement.GetSubElements();
                                    int elementCount = subElements.Count;
                                    for (int ind = 0; ind < elementCount; ++ind) {
                                        CRenderElement childRenderElement = subElements[ind];
                                        List<string> graphicsList = childRenderElement.GetGraphics();
                                        for (int path_ind = 0; path_ind < graphicsList.Count; ++path_ind) {
                                            string path = graphicsList[path_ind];
                                            if (!SCUtilities.IsAssetPath(path)) {
                                                path = imagePath + "/" + path;
                                                graphicsList[path_ind] = path;
                                            }
                                        }
                                        childRenderElement.SetGraphics(graphicsList);
                                        childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));

                                    }
                                }
                            }
                            else if (entitySubType == (uint)EnviromentSubType.EnviromentSubTypeLargeCounterSC ||
                                     entitySubType == (uint)EnviromentSubType.EnviromentSubTypeLargeCounterNS ||
                                     entitySubType == (uint)EnviromentSubType.EnviromentSubTypeWallLargeSC ||
                                     entitySubType == (uint)EnviromentSubType.EnviromentSubTypeWallLargeNS) {
                                // Without a schema, large counters and large walls draw one image
                                // on the parent itself, built from imagePath and the first image
                                // name, in white. Decorative subtypes without a schema that are
                                // not in this group get no image change.
                                List<string> graphicsList = inElement.GetGraphics();
                                string path = imagePath + "/" + utilitEntity.GetImageName(0);
                                graphicsList.Clear();
                                graphicsList.Add(path);
                                inElement.SetGraphics(graphicsList);
                                inElement.SetColor(SCDefaults.SC_WHITE_COLOR);
                            }


                            // This night mode pass runs for every decorative subtype, with or
                            // without a schema, and hides each night mode child that can be found
                            // by tag.
                            Dictionary<string, List<int>> nightPlaceTest = utilitEntity.GetOutputPlaces();
                            foreach (KeyValuePair<string, List<int>> keyValue in nightPlaceTest) {
                                if (keyValue.Key == "night_mode") {
                                    List<int> outputPlaceTags = keyValue.Value;
                                    for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                        CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                        if (currentElement != null) {
                                            currentElement.SetIsVisible(false);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case SCGameEntityTypes.eSCGameEntityTypeStorage: {
                            //if we are using schema then find the new elements
                            if (utilitEntity.UsesDetailSchema()) {
                                // Storage with a schema clears the parent and prefixes each
                                // child's first relative image. Then every child listed under the
                                // stages key is hidden.
                                inElement.ClearGraphics();
                                inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                List<CRenderElement> subElements = inElement.GetSubElements();
                                for (int ind = 0; ind < subElements.Count; ++ind) {
                                    CRenderElement childRenderElement = subElements[ind];
                                    List<string> graphicsList = childRenderElement.GetGraphics();
                                    if (graphicsList.Count > 0) {
                                        string path = graphicsList[0];
                                        if (!SCUtilities.IsAssetPath(path)) {
                                            path = imagePath + "/" + path;
                                            graphicsList.Clear();
                                            graphicsList.Add(path);
                                            childRenderElement.SetGraphics(graphicsList);
                                        }
                                        childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                    }
                                }
                                Dictionary<string, List<int>> PlaceTags = utilitEntity.GetOutputPlaces();
                                foreach (KeyValuePair<string, List<int>> keyValue in PlaceTags) {
                                    if (keyValue.Key == "stages") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                }
                            }
                            else {
                                // Without a schema, the parent gets a single image through
                                // GetStringArray and is set to white.
                                string path = utilitEntity.GetImageName(0);
                                path = imagePath + "/" + path;
                                inElement.SetGraphics(SCUtilities.GetStringArray(path));
                                inElement.SetColor(SCDefaults.SC_WHITE_COLOR);
                            }
                            break;
                        }
                    case SCGameEntityTypes.eSCGameEntityTypeFarmItems: {

                            //if we are using schema then find the new elements
                            if (utilitEntity.UsesDetailSchema()) {
                                // Farm items follow the storage pattern but handle no output
                                // places. Without a schema, the parent's color is left as it was.
                                inElement.ClearGraphics();
                                inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                List<CRenderElement> subElements = inElement.GetSubElements();
                                for (int ind = 0; ind < subElements.Count; ++ind) {
                                    CRenderElement childRenderElement = subElements[ind];
                                    List<string> graphicsList = childRenderElement.GetGraphics();
                                    if (graphicsList.Count > 0) {
                                        string path = graphicsList[0];
                                        if (!SCUtilities.IsAssetPath(path)) {
                                            path = imagePath + "/" + path;
                                            graphicsList.Clear();
                                            graphicsList.Add(path);
                                            childRenderElement.SetGraphics(graphicsList);
                                        }
                                        childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                    }
                                }
                            }
                            else {
                                string path = utilitEntity.GetImageName(0);
                                path = imagePath + "/" + path;
                                inElement.SetGraphics(SCUtilities.GetStringArray(path));
                            }
                            break;
                        }

                    case SCGameEntityTypes.eSCGameEntityTypeSpecial: {

                            //if we are using schema then find the new elements
                            if (utilitEntity.UsesDetailSchema()) {
                                // Special items with a schema prefix their children's first
                                // relative images and apply alpha. They then hide animation place
                                // elements and set visibility for each listed output place.
                                inElement.ClearGraphics();
                                inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                List<CRenderElement> subElements = inElement.GetSubElements();
                                for (int ind = 0; ind < subElements.Count; ++ind) {
                                    CRenderElement childRenderElement = subElements[ind];
                                    List<string> graphicsList = childRenderElement.GetGraphics();
                                    if (graphicsList.Count > 0) {
                                        string path = graphicsList[0];
                                        if (!SCUtilities.IsAssetPath(path)) {
                                            path = imagePath + "/" + path;
                                            graphicsList.Clear();
                                            graphicsList.Add(path);
                                            childRenderElement.SetGraphics(graphicsList);
                                        }
                                        childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                    }
                                }

                                // Every animation place element is hidden, with no check for a
                                // loaded container.
                                List<SCAnimationPlaceInfo> animationPlaceInfoList = utilitEntity.GetAnimationPlaceInfos();
                                for (int listInd = 0; listInd < animationPlaceInfoList.Count; ++listInd) {
                                    List<int> tagsList = animationPlaceInfoList[listInd].mTags;
                                    for (int tagInd = 0; tagInd < tagsList.Count; ++tagInd) {
                                        CRenderElement pageElement = inElement.ChildWithTag((uint)tagsList[tagInd]);
                                        if (pageElement != null) {
                                            pageElement.SetIsVisible(false);
                                        }
                                    }
                                }

                                // Output places are handled by key. Locked children are shown,
                                // while night mode, unlocked, actor, popup, customer position and
                                // recipe position children are hidden. Icons are hidden and moved
                                // to another folder. Keys not listed leave their children as they
                                // are.
                                Dictionary<string, List<int>> PlaceTags = utilitEntity.GetOutputPlaces();
                                foreach (KeyValuePair<string, List<int>> keyValue in PlaceTags) {
                                    if (keyValue.Key == "night_mode") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "locked") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(true);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "unlocked") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "actor") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "popup") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "cust_pos" || keyValue.Key == "recipe_pos") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "icon") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                                // From here, imagePath is the gameplay scene UI
                                                // folder for every later use in this call.
                                                imagePath = "assets/images/ui_graphics/gameplay_scene";
                                                List<string> graphicsList = currentElement.GetGraphics();
                                                if (graphicsList.Count > 0) {
                                                    string path = graphicsList[0];
                                                    // Only the file name after the last slash is kept,
                                                    // and with no slash pos is -1, so the whole name
                                                    // stays. For example, "ui/icons/star.png" becomes
                                                    // "star.png" under the gameplay scene folder.
                                                    int pos = path.LastIndexOf("/");
                                                    path = path.Substring(pos + 1, path.Length - (pos + 1));
                                                    path = imagePath + "/" + path;
                                                    graphicsList.Clear();
                                                    graphicsList.Add(path);
                                                    currentElement.SetGraphics(graphicsList);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else {
                                // Without a schema, a special item gets one image from imagePath
                                // and its first image name, and its color is left as it was.
                                string path = utilitEntity.GetImageName(0);
                                path = imagePath + "/" + path;
                                inElement.SetGraphics(SCUtilities.GetStringArray(path));
                            }
                            break;
                        }
                    case SCGameEntityTypes.eSCGameEntityTypeAppliance: {
                            //if we are using schema then find the new elements
                            if (utilitEntity.UsesDetailSchema()) {
                                // Appliances with a schema clear the parent, prefix their
                                // children's first relative images and apply alpha. They then hide
                                // animation places and set up recipe and chef places.
                                inElement.ClearGraphics();
                                inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                List<CRenderElement> subElements = inElement.GetSubElements();
                                for (int ind = 0; ind < subElements.Count; ++ind) {
                                    CRenderElement childRenderElement = subElements[ind];
                                    List<string> graphicsList = childRenderElement.GetGraphics();
                                    if (graphicsList.Count > 0) {
                                        string path = graphicsList[0];
                                        if (!SCUtilities.IsAssetPath(path)) {
                                            path = imagePath + "/" + path;
                                            graphicsList.Clear();
                                            graphicsList.Add(path);
                                            childRenderElement.SetGraphics(graphicsList);
                                        }
                                        childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                    }
                                }

                                // Animation place elements are hidden only while no container has
                                // been loaded into them. Places that already hold a loaded
                                // animation keep their current visibility.
                                List<SCAnimationPlaceInfo> animationPlaceInfoList = utilitEntity.GetAnimationPlaceInfos();
                                for (int listInd = 0; listInd < animationPlaceInfoList.Count; ++listInd) {
                                    List<int> tagsList = animationPlaceInfoList[listInd].mTags;
                                    for (int tagInd = 0; tagInd < tagsList.Count; ++tagInd) {
                                        CRenderElement pageElement = inElement.ChildWithTag((uint)tagsList[tagInd]);
                                        if (pageElement != null &&
                                            pageElement.m_Container == null) {
                                            pageElement.SetIsVisible(false);
                                        }
                                    }
                                }

                                // Default recipe images are taken from the recipe folder for
                                // subtype 0, looked up once before the loop over output places.
                                string recipeImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeRecipe, 0);
                                Dictionary<string, List<int>> PlaceTags = utilitEntity.GetOutputPlaces();
                                foreach (KeyValuePair<string, List<int>> keyValue in PlaceTags) {
                                    if (keyValue.Key == "cooked_recipe") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            // Cooked recipe children are hidden. The lookups in
                                            // this case pass false as the second argument to
                                            // ChildWithTag.
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind], false);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "default_recipe") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind], false);
                                            // Each default recipe child is shown, and its first
                                            // graphic is replaced by the recipe folder plus the
                                            // last path component of that graphic, with the
                                            // entity's alpha applied. A child with no graphics is
                                            // hidden again instead.
                                            currentElement.SetIsVisible(true);
                                            List<string> graphicsList = currentElement.GetGraphics();
                                            if (graphicsList.Count > 0) {
                                                string path = graphicsList[0];
                                                path = recipeImagePath + "/" + SCUtilities.LastPathComponent(path);
                                                graphicsList.Clear();
                                                graphicsList.Add(path);
                                                currentElement.SetGraphics(graphicsList);
                                                currentElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                            }
                                            else {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "actor") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind], false);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "chef_cook_pos" || keyValue.Key == "chef_cutting_pos") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind], false);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                                currentElement.ClearGraphics();
                                            }
                                        }
                                    }
                                }
                            }
                            else {
                                string path = utilitEntity.GetImageName(0);
                                path = imagePath + "/" + path;
                                inElement.SetGraphics(SCUtilities.GetStringArray(path));
                            }
                            break;
                        }
                    case SCGameEntityTypes.eSCGameEntityTypeActor: {
                            // The actor case gives an image only to the two chef subtypes and the
                            // sommelier subtype, built from kSCImagePath and the chefs folder.
                            // Other actors are left unchanged.
                            SCCharacterEntity characterEntity = (SCCharacterEntity)inEntity;
                            if ((characterEntity.GetEntitySubType() == (uint)SCCharacterEntity.ActorTypes.ActorTypeChefSC) ||
                                (characterEntity.GetEntitySubType() == (uint)SCCharacterEntity.ActorTypes.ActorTypeSommelierSC) ||
                                (characterEntity.GetEntitySubType() == (uint)SCCharacterEntity.ActorTypes.ActorTypeChefNS)) {
                                string path = characterEntity.GetImageName(0);
                                path = SCDefaults.kSCImagePath + "/chefs/" + path;
                                inElement.SetGraphics(SCUtilities.GetStringArray(path));
                            }
                            break;
                        }
                    case SCGameEntityTypes.eSCGameEntityTypeStore: {
                            // Stores with a schema clear the parent and prefix their children's
                            // first relative images. They then start preloaded animations and hide
                            // or restyle output places, and chef stores end by hiding their
                            // sub-elements.
                            if (utilitEntity.UsesDetailSchema()) {
                                inElement.ClearGraphics();
                                inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                List<CRenderElement> subElements = inElement.GetSubElements();
                                for (int ind = 0; ind < subElements.Count; ++ind) {
                                    CRenderElement childRenderElement = subElements[ind];
                                    List<string> graphicsList = childRenderElement.GetGraphics();
                                    if (graphicsList.Count > 0) {
                                        string path = graphicsList[0];
                                        if (!SCUtilities.IsAssetPath(path)) {
                                            path = imagePath + "/" + path;
                                            graphicsList.Clear();
                                            graphicsList.Add(path);
                                            childRenderElement.SetGraphics(graphicsList);
                                        }
                                        childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                    }
                                }

                                List<SCAnimationPlaceInfo> animationPlaceInfoList = utilitEntity.GetAnimationPlaceInfos();
                                for (int listInd = 0; listInd < animationPlaceInfoList.Count; ++listInd) {
                                    // Only preloaded animation places are processed. For each
                                    // element they tag, clipping of its sub-elements is switched
                                    // on before the animation is set up.
                                    if (animationPlaceInfoList[listInd].mIsPreloaded) {
                                        string animationName = animationPlaceInfoList[listInd].mAnimName;
                                        List<int> tagsList = animationPlaceInfoList[listInd].mTags;
                                        for (int tagInd = 0; tagInd < tagsList.Count; ++tagInd) {
                                            CRenderElement pageElement = inElement.ChildWithTag((uint)tagsList[tagInd], false);
                                            if (pageElement != null) {
                                                pageElement.SetSubElementsClipped(true);

                                                // A local copy is used so that the smoke override
                                                // does not change imagePath for the other places in
                                                // this loop.
                                                string animImagePath = imagePath;
                                                if (animationName == "appliances/smoke_anim") {
                                                    // Smoke uses the appliance folder with subtype 1.
                                                    animImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeAppliance, 1);
                                                }
                                                // The animation is loaded only into an element
                                                // without a container, so repeated calls reuse the
                                                // frames that are already loaded.
                                                if (pageElement.m_Container == null) {
                                                    SCSchemaManager.Instance.LoadAnimationForElement(pageElement, mTilemapScene.renderScene, animationName, string.Empty, animImagePath, true, 1);
                                                }
                                                List<CRenderElement> animationElements = pageElement.GetSubElements();
                                                for (int elemInd = 0; elemInd < animationElements.Count; ++elemInd) {
                                                    CRenderElement childElement = animationElements[elemInd];
                                                    // Every sub-element of the place gets the entity's
                                                    // alpha, including frames loaded on earlier calls.
                                                    childElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                                }
                                                List<CAnimation> animationList = pageElement.Animations();
                                                for (int animInd = 0; animInd < animationList.Count; ++animInd) {
                                                    // Each animation is cast to CSegmentedAnimation,
                                                    // advanced one frame, sent PlayAnimation with "stop"
                                                    // and "begin", started, and unpaused. The entries
                                                    // are visited in list order.
                                                    CSegmentedAnimation currentAnimation = (CSegmentedAnimation)animationList[animInd];
                                                    if (currentAnimation != null) {
                                                        currentAnimation.UpdateToNextFrame();
                                                        currentAnimation.PlayAnimation("stop", "begin", true);
                                                        currentAnimation.StartNamedAniamtion();
                                                        currentAnimation.SetIsPaused(false);
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                                // Night mode, de_state and popup children are hidden, and
                                // store_text children get their header style. Other keys leave
                                // their children as they are.
                                Dictionary<string, List<int>> PlaceTags = utilitEntity.GetOutputPlaces();
                                foreach (KeyValuePair<string, List<int>> keyValue in PlaceTags) {
                                    if (keyValue.Key == "night_mode") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "de_state") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "popup") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "store_text") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement textElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (textElement != null) {
                                                textElement.SetRotationAngle(0.0f);
                                                // Each header text is reset to no rotation.
                                                // heightOffset starts at 10, and each listed store
                                                // subtype picks its own value, applies a named text
                                                // config, and loads a skewed text guide animation.
                                                uint heightOffset = 10;
                                                CTextImageElement textElemObj = textElement.gameObject.GetComponent<CTextImageElement>();
                                                if (utilitEntity.GetEntitySubType() == (uint)SCStoreSubTypes.eSCStoreTypeChef) {
                                                    SCTextConfigManager.Instance().ApplyConfigToTextElement(textElemObj, "chef_store_hdr");
                                                    SCSchemaManager.Instance.LoadGuideAnimationForElement(textElement, "guide/skewed_text");
                                                    heightOffset = 13;
                                                }
                                                else if (utilitEntity.GetEntitySubType() == (uint)SCStoreSubTypes.eSCStoreTypeDairy) {
                                                    SCTextConfigManager.Instance().ApplyConfigToTextElement(textElemObj, "dairy_store_hdr");
                                                    SCSchemaManager.Instance.LoadGuideAnimationForElement(textElement, "guide/skewed_text");
                                                    // Dairy headers are also moved 16 units along y in
                                                    // their frame before heightOffset is set.
                                                    CRect position = textElement.GetFrame();
                                                    position.origin.y = position.origin.y + 16;
                                                    textElement.SetFrame(position);
                                                    heightOffset = 12;
                                                }
                                                else if (utilitEntity.GetEntitySubType() == (uint)SCStoreSubTypes.eSCStoreTypeMeat) {
                                                    SCTextConfigManager.Instance().ApplyConfigToTextElement(textElemObj, "meat_store_hdr");
                                                    SCSchemaManager.Instance.LoadGuideAnimationForElement(textElement, "guide/skewed_text");
                                                    heightOffset = 22;
                                                    // On devices other than iPad, meat headers shrink
                                                    // their font by 6, and a header whose text element
                                                    // is missing is skipped.
                                                    if (!SCUtilities.IsDeviceIPad() && textElemObj != null) {
                                                        textElemObj.SetFontWithSize(textElemObj.GetFontName(), textElemObj.GetFontSize() - 6);
                                                    }
                                                }
                                                else if (utilitEntity.GetEntitySubType() == (uint)SCStoreSubTypes.eSCStoreTypeSuperMarket) {
                                                    // The supermarket header loads the flipped skewed
                                                    // text guide animation, unlike the other subtypes.
                                                    SCTextConfigManager.Instance().ApplyConfigToTextElement(textElemObj, "super_market_hdr");
                                                    SCSchemaManager.Instance.LoadGuideAnimationForElement(textElement, "guide/skewed_text_flip");
                                                    heightOffset = 12;
                                                }
                                                // On iPad the font shrinks by heightOffset. A meat
                                                // header of size 40 becomes 18, and a subtype with
                                                // no match keeps the default of 10, so size 40
                                                // becomes 30.
                                                if (SCUtilities.IsDeviceIPad() && textElemObj != null) {
                                                    textElemObj.SetFontWithSize(textElemObj.GetFontName(), textElemObj.GetFontSize() - heightOffset);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Chef stores finish by removing every animation from each direct
                                // sub-element and hiding it. This runs after all the setup above,
                                // so none of that setup stays visible on those sub-elements.
                                if (utilitEntity.GetEntitySubType() == (uint)SCStoreSubTypes.eSCStoreTypeChef) {
                                    subElements = inElement.GetSubElements();
                                    for (int ind = 0; ind < subElements.Count; ++ind) {
                                        CRenderElement childRenderElement = subElements[ind];
                                        childRenderElement.RemoveAllAnimations();
                                        childRenderElement.SetIsVisible(false);
                                    }
                                }

                            }
                            else {
                                // Without a schema, a store gets one image from imagePath and its
                                // first image name.
                                string path = utilitEntity.GetImageName(0);
                                path = imagePath + "/" + path;
                                inElement.SetGraphics(SCUtilities.GetStringArray(path));
                            }
                            break;
                        }
                    case SCGameEntityTypes.eSCGameEntityTypeTerrain:
                    case SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic:
                    case SCGameEntityTypes.eSCGameEntityTypeParkingLotPart: {
                            // Terrain, outside traffic and parking lot parts share this code. The
                            // subtype is read once here because it decides below whether
                            // animations load now or are deferred.
                            if (utilitEntity.UsesDetailSchema()) {
                                uint entitySubType = utilitEntity.GetEntitySubType();
                                inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                inElement.ClearGraphics();

                                List<CRenderElement> subElements = inElement.GetSubElements();
                                for (int ind = 0; ind < subElements.Count; ++ind) {
                                    CRenderElement childRenderElement = subElements[ind];
                                    List<string> graphicsList = childRenderElement.GetGraphics();
                                    // Every graphic entry of each child is checked, not just the
                                    // first. A bare coin glow name goes to the store folder, and
                                    // any other relative name goes under imagePath.
                                    for (int path_ind = 0; path_ind < graphicsList.Count; ++path_ind) {
                                        if (!SCUtilities.IsAssetPath(graphicsList[path_ind])) {
                                            if (graphicsList[path_ind] == "coin_bounce_glow.png") {
                                                graphicsList[path_ind] = "assets/images/store/" + graphicsList[path_ind];
                                            }
                                            else {
                                                graphicsList[path_ind] = imagePath + "/" + graphicsList[path_ind];
                                            }
                                        }
                                    }
                                    childRenderElement.SetGraphics(graphicsList);
                                    childRenderElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                }

                                // Only preloaded animation places are handled. The rest keep their
                                // current state, since this case hides no animation places.
                                List<SCAnimationPlaceInfo> animationPlaceInfoList = utilitEntity.GetAnimationPlaceInfos();
                                for (int listInd = 0; listInd < animationPlaceInfoList.Count; ++listInd) {
                                    if (animationPlaceInfoList[listInd].mIsPreloaded) {
                                        string animationName = animationPlaceInfoList[listInd].mAnimName;
                                        List<int> tagsList = animationPlaceInfoList[listInd].mTags;
                                        for (int tagInd = 0; tagInd < tagsList.Count; ++tagInd) {
                                            CRenderElement pageElement = inElement.ChildWithTag((uint)tagsList[tagInd], false);
                                            if (pageElement != null) {
                                                // Center and left street places are not loaded now.
                                                // Each is hidden, and a record holding the place,
                                                // the animation name and the entity is added to
                                                // mDelayedLoadElements, with
                                                // mDelayedLoadElementsChanged set to mark the list
                                                // as changed.
                                                if (entitySubType == (uint)WorldTerrainType.WorldTerrainTypeCenterStreet ||
                                                    entitySubType == (uint)WorldTerrainType.WorldTerrainTypeLeftStreet) {
                                                    pageElement.SetIsVisible(false);
                                                    Dictionary<string, object> animInfo = new Dictionary<string, object>();
                                                    animInfo.Add("place", pageElement);
                                                    animInfo.Add("animationName", animationName);
                                                    animInfo.Add("utilityEntity", utilitEntity);
                                                    mDelayedLoadElementsChanged = true;
                                                    mDelayedLoadElements.Add(animInfo);
                                                }
                                                else {
                                                    // Other subtypes load their animation right away.
                                                    // Smoke frames come from the appliance folder for
                                                    // subtype 1, and the two origami idol animations
                                                    // come from the fortune hut folder; the choice is
                                                    // written into imagePath itself.
                                                    if (animationName == "appliances/smoke_anim") {
                                                        imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeAppliance, 1);
                                                    }
                                                    else if (animationName == "ui/origami_01_idol_anim" || animationName == "ui/origami_02_idol_anim") {
                                                        imagePath = "assets/images/ui_graphics/fortune_hut";
                                                    }
                                                    // The animation is loaded into the place only when
                                                    // it has no container yet, and the sub-elements then
                                                    // get the entity's alpha.
                                                    if (pageElement.m_Container == null) {
                                                        SCSchemaManager.Instance.LoadAnimationForElement(pageElement, mTilemapScene.renderScene, animationName, string.Empty, imagePath, true, 1);
                                                    }
                                                    List<CRenderElement> animationElements = pageElement.GetSubElements();
                                                    for (int elemInd = 0; elemInd < animationElements.Count; ++elemInd) {
                                                        CRenderElement childElement = animationElements[elemInd];
                                                        childElement.SetTextureAlphaLevel((TextureAlpha)utilitEntity.GetAlphaLevel(0));
                                                    }

                                                    List<CAnimation> animationList = pageElement.Animations();
                                                    for (int animInd = 0; animInd < animationList.Count; ++animInd) {
                                                        CSegmentedAnimation currentAnimation = (CSegmentedAnimation)animationList[animInd];
                                                        if (currentAnimation != null) {
                                                            // Each animation is advanced one frame, sent
                                                            // PlayAnimation with "stop" and "begin", started,
                                                            // and unpaused, in the same sequence as for stores.
                                                            currentAnimation.UpdateToNextFrame();
                                                            currentAnimation.PlayAnimation("stop", "begin", true);
                                                            currentAnimation.StartNamedAniamtion();
                                                            currentAnimation.SetIsPaused(false);

                                                            // Left bush animations get a random frame rate from
                                                            // half to one and a half times the original. For
                                                            // example, frame rate 20 with randValue 30 gives 20
                                                            // * 0.8 = 16. The result is cast back to uint, so
                                                            // any fraction is dropped.
                                                            if (entitySubType == (uint)WorldTerrainType.WorldTerrainTypeLeftBush) {
                                                                uint frameRate = currentAnimation.GetFrameRate();
                                                                int randValue = (int)(UnityEngine.Random.value * 100);
                                                                uint newFrameRate = (uint)(frameRate * (0.5f + (float)randValue / 100));
                                                                currentAnimation.SetFrameRate(newFrameRate);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // In the output places, every listed key hides its children,
                                // except board text on the catering board entity. Keys not listed
                                // leave their children as they are.
                                Dictionary<string, List<int>> PlaceTags = utilitEntity.GetOutputPlaces();
                                foreach (KeyValuePair<string, List<int>> keyValue in PlaceTags) {
                                    if (keyValue.Key == "night_mode") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "name_text") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "open_shop_r") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "open_shop") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "board_text") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                // Only the catering board shows its board text. It
                                                // applies a text config, resets rotation, loads the
                                                // skewed text guide animation and switches to a
                                                // localized texture, while board text on any other
                                                // entity is hidden.
                                                if (utilitEntity.GetEntityID() == (uint)SCGameEntityId.eSCGameEntityIdCaterBoard) {
                                                    CTextImageElement textElemObj = currentElement.gameObject.GetComponent<CTextImageElement>();
                                                    SCTextConfigManager.Instance().ApplyConfigToTextElement(textElemObj, "catering_terrain_hdr");
                                                    currentElement.SetRotationAngle(0.0f);
                                                    SCSchemaManager.Instance.LoadGuideAnimationForElement(currentElement, "guide/skewed_text");
                                                    currentElement.UseLocalizedTexture(true);
                                                }
                                                else {
                                                    currentElement.SetIsVisible(false);
                                                }
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "banner") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "board") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "banner_r") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "board_r") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                    else if (keyValue.Key == "spk_anms" || keyValue.Key == "m_nots") {
                                        List<int> outputPlaceTags = keyValue.Value;
                                        for (int ind = 0; ind < outputPlaceTags.Count; ++ind) {
                                            CRenderElement currentElement = inElement.ChildWithTag((uint)outputPlaceTags[ind]);
                                            if (currentElement != null) {
                                                currentElement.SetIsVisible(false);
                                            }
                                        }
                                    }
                                }
                            }
                            else {
                                // Without a schema, a terrain, traffic or parking part gets one
                                // image from imagePath and its first image name, and its color is
                                // left as it was.
                                string path = utilitEntity.GetImageName(0);
                                path = imagePath + "/" + path;
                                inElement.SetGraphics(SCUtilities.GetStringArray(path));
                            }
                            break;
                        }
                    // Utility items of any other entity type reach this case and leave the element
                    // as it was.
                    default:
                        break;
                }
            }
            else {
                // An entity that is not a character gives null here, so the null check after it
                // skips both a null entity and a non-character one.
                SCCharacterEntity characterEntity = inEntity as SCCharacterEntity;
                // The element check is repeated because this branch also runs when only the
                // element was null, and a null element then changes nothing.
                if (inElement != null && characterEntity != null) {
                    SCGameEntityTypes entityType = inEntity.GetEntityType();
                    if (entityType == SCGameEntityTypes.eSCGameEntityTypeActor) {
                        // As in the actor case of the switch, only the two chef subtypes and the
                        // sommelier subtype get an image, from the chefs folder under
                        // kSCImagePath. Other characters are left unchanged.
                        if ((characterEntity.GetEntitySubType() == (uint)SCCharacterEntity.ActorTypes.ActorTypeChefSC) ||
                            (characterEntity.GetEntitySubType() == (uint)SCCharacterEntity.ActorTypes.ActorTypeSommelierSC) ||
                            (characterEntity.GetEntitySubType() == (uint)SCCharacterEntity.ActorTypes.ActorTypeChefNS)) {
                            string path = characterEntity.GetImageName(0);
                            path = SCDefaults.kSCImagePath + "/chefs/" + path;
                            inElement.SetGraphics(SCUtilities.GetStringArray(path));
                        }
                    }
                }
            }
        }
    }
}
