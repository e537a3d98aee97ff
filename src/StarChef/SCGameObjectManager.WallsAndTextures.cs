/*
 * Positions, validates and textures wall-style objects for SCGameObjectManager on an isometric
 * tile map held by mTilemapScene. A touch point is converted to a tile coordinate through the
 * scene's render transform, may be snapped to a two-tile block, and is turned into a pixel frame
 * by GetCellFrame, which placement, drag offsets and the preview builders all share.
 * GetTextureForGameObject picks a builder by entity type and subtype, scales the composed element
 * into a target element, waits, renders it to a Texture2D and hands that to a callback. Several
 * methods read mCurrentObject, the object being placed, so it must be set before they are called.
 */
using System.Collections.Generic;
using Neuron;
using StarChef;
using UnityEngine;
using System;
using System.Collections;

namespace StarChef
{
	public partial class SCGameObjectManager
	{

        /// <summary>
        /// Returns true only when all four tiles of the 2x2 block ending at inCoordinate, namely
        /// (x,y), (x-1,y), (x,y-1) and (x-1,y-1), hold an alive or new object on the object layer
        /// that is an SCWallObject; it stops at the first tile that fails.
        /// </summary>
        public bool GetIsWallExistAtCoordinate(CPoint inCoordinate)
        {

            bool bRetVal = true;

            for (var i = 0; i < 2; i++)
            {
                for (var j = 0; j < 2; j++)
                {

                    // The two state flags are OR-ed into one mask, so an object in either state is
                    // returned for the probed tile.
                    var objectId = SCObjectLayerManager.Instance.GetObjectIdForCoordinate(CGeometry.CPointMake(inCoordinate.x - i, inCoordinate.y - j),
                                                                                          SCGameObjectLayer.eGameObjectLayerObject, (uint)(SCGameObjectState.eGameObjectStateAlive | SCGameObjectState.eGameObjectStateNew));
                    // The "as" cast yields null both when no object is found and when the object
                    // is not a wall, so either case ends the search with false.
                    var go = Instance.GetGameObjectFromId((uint)objectId) as SCWallObject;
                    if (go == null)
                    {
                        bRetVal = false;
                        break;
                    }

                }
                // The inner break only leaves the j loop; this second break also leaves the i loop
                // once a tile has failed.
                if (!bRetVal)
                    break;
            }

            return bRetVal;
        }

        /// <summary>
        /// Shows the redesign control for mCurrentObject and tints its base element: green when the
        /// object can be placed or can replace an existing wall decorative, red otherwise.
        /// mCurrentObject must be non-null and its render element must have a child tagged
        /// SC_OBJECT_BASE_ELE_TAG.
        /// </summary>
        public void PlaceWallDecorativeOrPillar()
        {
            
			ShowRedesignControlForObject(mCurrentObject);

            var baseElement = mCurrentObject.GetRenderElementRef().ChildWithTag(SC_OBJECT_BASE_ELE_TAG);
            baseElement.SetIsObjectBaseElement(true);

            PrepareBaseRectElement(mCurrentObject);
            // Placing is tested before replacing, but both branches apply the same green tint, so
            // the red tint is used only when neither test passes.
            if (mCurrentObject.CanPlaceWallDecorative())
            {
                var subelements = baseElement.GetSubElements();
                for (var i = 0; i < subelements.Count; i++)
                {
                    // Null entries in the sub-element list are skipped so the tint reaches the
                    // remaining ones.
                    if (subelements[i] != null)
                        subelements[i].SetColor(SCDefaults.SC_GREEN_LT_COLOR);
                }
            }
            else if (mCurrentObject.CanReplaceWallDecorative())
            {
                var subelements = baseElement.GetSubElements();
                for (var i = 0; i < subelements.Count; i++)
                {
                    if (subelements[i] != null)
                        subelements[i].SetColor(SCDefaults.SC_GREEN_LT_COLOR);
                }
            }
            else
            {
                var subelements = baseElement.GetSubElements();
                for (var i = 0; i < subelements.Count; i++)
                {
                    if (subelements[i] != null)
                        subelements[i].SetColor(SCDefaults.SC_RED_LT_COLOR);
                }
            }

        }

        /// <summary>
        /// Converts a screen touch point to a tile coordinate and asks
        /// GetIsWallDecorativeOrPillarAllowedToPlace whether the object's entity may go there. The
        /// entity must be an SCTiledGameEntity, or the cast throws InvalidCastException.
        /// </summary>
        public bool CanPlaceWallDecorativeAtPosition(SCGameObject inGameObject, CPoint inTouchPoint)
        {
            bool bRetVal = false;

            var entity = (SCTiledGameEntity)inGameObject.GetGameEntityRef();

            CTileMap tileMap = mTilemapScene.GetTileMapInfo();
            // The touch point is first mapped into the tilemap scene's space, so panning or
            // zooming of the scene is accounted for before TileCoordForPosition runs.
            CPoint position = mTilemapScene.renderElement.GetTransformedPoint(inTouchPoint);
            CPoint tileCoord = tileMap.TileCoordForPosition(position);

            var bJumpFull = SCGameEntityManager.Instance.GetCanJumpFullTile(entity.GetEntityType(), (int)entity.GetEntitySubType());
            // Entities that jump a full tile are snapped to the x-odd, y-even corner of their
            // two-tile block, e.g. tile (4,5) becomes (3,4).
            if (bJumpFull)
            {
                tileCoord = GetBiggerTileCoordinate(tileCoord);
            }

            // tileCoord goes by ref, so the check may change it, but the changed value is not used
            // after this call.
            bRetVal = GetIsWallDecorativeOrPillarAllowedToPlace(ref tileCoord, entity);

            return bRetVal;
        }

        /// <summary>
        /// Decides whether the earlier wall decorative is kept when currentObject takes its place.
        /// Different entity types or equal subtypes give true. With the same type and different
        /// subtypes, the result is false only when the current subtype is one of the twelve listed
        /// values and the pair is not previous in {10,21,32} with current in the nine remaining
        /// values. For example, previous 10 and current 9 gives true, previous 9 and current 10
        /// gives false, and previous 9 and current 5 gives true.
        /// </summary>
        public bool ShouldRetainPreviousWallDecorative(SCGameObject currentObject, SCGameObject previousObject)
        {
            bool bRetVal = false;

            var currentEntity = currentObject.GetGameEntityRef();
            var previousEntity = previousObject.GetGameEntityRef();

            if (currentEntity.GetEntityType() == previousEntity.GetEntityType())
            {

                var currentSubtype = currentEntity.GetEntitySubType();
                var previousSubtype = previousEntity.GetEntitySubType();

                if (currentSubtype == previousSubtype)
                {
                    bRetVal = true;
                }
                else
                {

                    // {10,21,32} are the subtypes GetTextureForGameObject sends to
                    // GeneratePillarForElement. The nine values tested next are those it sends to
                    // GenerateWallDecorForElement or GenerateGardenWallDecorForElement.
                    if (previousSubtype == 10 ||
                        previousSubtype == 21 ||
                        previousSubtype == 32)
                    {

                        if (currentSubtype == 9 ||
                            currentSubtype == 12 ||
                            currentSubtype == 22 ||
                            currentSubtype == 19 ||
                            currentSubtype == 20 ||
                            currentSubtype == 23 ||
                            currentSubtype == 30 ||
                            currentSubtype == 31 ||
                            currentSubtype == 33)
                            bRetVal = true;
                    }

                    // This check can only set true, never reset it, so a true from the block above
                    // survives. A current subtype outside all twelve listed values is always
                    // retained.
                    if (currentSubtype != 10 &&
                        currentSubtype != 21 &&
                        currentSubtype != 32 &&
                        currentSubtype != 9 &&
                        currentSubtype != 12 &&
                        currentSubtype != 22 &&
                        currentSubtype != 19 &&
                        currentSubtype != 20 &&
                        currentSubtype != 23 &&
                        currentSubtype != 30 &&
                        currentSubtype != 31 &&
                        currentSubtype != 33)
                        bRetVal = true;
                }

            }
            else
            {
                bRetVal = true;
            }

            return bRetVal;

        }

        /// <summary>
        /// Returns how far the current object's drawn frame origin sits from the cell frame of the
        /// touched tile, e.g. frame origin (300,200) and cell origin (260,180) give (40,20).
        /// Callers can keep that gap while the object is dragged.
        /// </summary>
        public CPoint CalculateObjectTouchPointOffset(CPoint inTouchPoint)
        {

            var bdtpOffset = CGeometry.CPointMake(0, 0);

            CTileMap tileMap = mTilemapScene.GetTileMapInfo();

            CPoint position = mTilemapScene.renderElement.GetTransformedPoint(inTouchPoint);
            CPoint tileCoord = tileMap.TileCoordForPosition(position);

            // The cell frame uses the "Objects" layer and the current object's state, so the draw
            // offset chosen inside GetCellFrame matches the sprite that is on screen.
            CRect neoRectTile = GetCellFrame(tileMap,
                                             "Objects",
                                             (uint)tileCoord.x,
                                             (uint)tileCoord.y,
                                             (SCTiledGameEntity)mCurrentObject.GetGameEntityRef(), (int)mCurrentObject.GetObjectState());
            var neoPoint = mCurrentObject.GetRenderElementRef().GetFrame();

            bdtpOffset = CGeometry.CPointMake(neoPoint.origin.x - neoRectTile.origin.x, neoPoint.origin.y - neoRectTile.origin.y);

            return bdtpOffset;
        }

        /// <summary>
        /// Snaps a tile coordinate to the block corner where x is odd and y is even. An x that is
        /// not odd is moved down by one and a y that is not even is moved down by one, e.g. (6,3)
        /// becomes (5,2) and (5,2) is left as it is.
        /// </summary>
        public CPoint GetBiggerTileCoordinate(CPoint inTileCoordinate)
        {
            CPoint tiledCoord = inTileCoordinate;

            // The float coordinates are truncated to Int32 before the parity test, so a fractional
            // x such as 4.7 is tested as 4.
            if ((Int32)tiledCoord.x % 2 != 1)
            {
                tiledCoord.x -= 1;
            }

            if ((Int32)tiledCoord.y % 2 != 0)
            {
                tiledCoord.y -= 1;
            }
            return tiledCoord;
        }

        /// <summary>
        /// Computes the pixel rectangle for an entity drawn at tile (inTilePosX, inTilePosY) using
        /// an isometric projection: x = (tx - ty) * tileWidth/2 + anchorX - offsetX and y = (tx +
        /// ty) * tileHeight/2 + anchorY - offsetY. With tiles 128x64 at tile (3,1), the raw x is
        /// 128 and the raw y is 128, before the anchor and offset are applied. The size is the
        /// entity's image size for inState, or zero when inEntity is null.
        /// </summary>
        public CRect GetCellFrame(CTileMap inTileMap, string inLayerName, uint inTilePosX, uint inTilePosY, SCGameEntity inEntity, int inState = 0, bool inIsFlipped = false)
        {
            var layer = inTileMap.GetMapLayerByName(inLayerName);
            var tileWidth = inTileMap.GetMapTileWidth();
            var tileHeight = inTileMap.GetMapTileHeight();
            // The layer's full pixel size is taken only to find its horizontal centre, which
            // becomes the anchor x. The anchor y comes from the map's tile object height.
            var objectSize = CGeometry.CSizeMake(layer.GetLayerSize().width * tileWidth, layer.GetLayerSize().height * tileHeight);
            var localAnchorPoint = CGeometry.CPointMake(objectSize.width / 2.0f, inTileMap.GetTileObjectHeight());
            var zero = CGeometry.CSizeZero;
            var drawOffset = CGeometry.CPointZero;

            // With a null entity, both the size and the draw offset stay zero, so the result is a
            // zero-size rectangle at the bare projected point.
            if (inEntity != null)
            {
                zero = inEntity.GetImageSize(inState);
                var entityType = inEntity.GetEntityType();
                var entitySubType = (Int32)inEntity.GetEntitySubType();

                //Special add case for wall, pillar and garden wall... The sandbox object is always used for drawing offset
                var isWallPillar = entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                                 (entitySubType == 2 ||
                                  entitySubType == 16 ||
                                  entitySubType == 27 ||
                                  entitySubType == 4 ||
                                  entitySubType == 17 ||
                                  entitySubType == 28 ||
                                  (entitySubType == 13 && inEntity.GetImageInfos().Count > 1));

                // While the entity is the one being placed (same type and ID as mCurrentObject),
                // its live drawing offset is used, except for the listed wall and pillar subtypes,
                // which keep the entity's fixed offsets. Otherwise inIsFlipped picks the flipped
                // or normal offset.
                if (mCurrentObject != null && mCurrentObject.GetGameEntityRef().GetEntityType() == inEntity.GetEntityType() &&
                    mCurrentObject.GetGameEntityRef().GetEntityID() == inEntity.GetEntityID() && !isWallPillar)
                {

                    drawOffset = mCurrentObject.GetDrawingOffset(inState);

                }
                else if (inIsFlipped)
                {
                    drawOffset = inEntity.GetFlippedDrawOffset(inState);
                }
                else
                {
                    drawOffset = inEntity.GetDrawOffset(inState);
                }
            }

            var anchorPoint = CGeometry.CPointMake(localAnchorPoint.x, localAnchorPoint.y);

            var retVal = CGeometry.CRectMake(inTilePosX * (tileWidth / 2.0f) - inTilePosY * (tileWidth / 2.0f) + anchorPoint.x - drawOffset.x,
                                             inTilePosX * (tileHeight / 2.0f) + inTilePosY * (tileHeight / 2.0f) + anchorPoint.y - drawOffset.y,
                                             (float)zero.width,
                                             (float)zero.height);
            return retVal;
        }

        /// <summary>
        /// Frames inElement at the given tile through GetCellFrame and sets its z-order to tx + ty.
        /// All tiles on one anti-diagonal share a z value, and the value grows along the projected
        /// downward axis. A null element is ignored.
        /// </summary>
        public void PlaceRenderElementInTerrain(CRenderElement inElement,
                                                 CTileMap inTileMap,
                                                 string inLayerName, uint inTilePosX, uint inTilePosY,
                                                 SCGameEntity inEntity, int inState = 0, bool inIsFlipped = false)
        {
            if (inElement != null)
            {
                var rect = GetCellFrame(inTileMap, inLayerName, inTilePosX, inTilePosY, inEntity, inState, inIsFlipped);
                inElement.SetFrame(rect);
                inElement.SetZOrder((int)(inTilePosX + inTilePosY));
            }
        }

        /// <summary>
        /// Gives inElement a single graphic for the entity's image in inState, sets the texture
        /// rect to the image size, and mirrors the element horizontally when isRotated is set.
        /// </summary>
        public void SetTextureForElement(CRenderElement inElement, SCGameEntity inEntity, bool isRotated = false, int inState = 0)
        {
            var imageName = inEntity.GetImageName(inState);
            //lets remove the resolution folder.
            var lastIndexOfSplit = imageName.IndexOf("/");
            // Drops everything up to and including the first "/", e.g. "hd/wall_01.png" becomes
            // "wall_01.png". With no "/", IndexOf returns -1 and the whole name is kept.
            var path = imageName.Substring(lastIndexOfSplit + 1, imageName.Length - (lastIndexOfSplit + 1));
            // The remaining file name is joined to the image directory that the entity manager
            // gives for this type and subtype.
            var prePath = SCGameEntityManager.Instance.GetImagePath(inEntity.GetEntityType(), (Int32)inEntity.GetEntitySubType());

            var graphics = new List<string>();

            //we can just set the image path now :)
            graphics.Add(prePath + "/" + path);

            inElement.SetGraphics(graphics);

            var x = 0;
            var y = 0;
            var size = inEntity.GetImageSize(inState);

            inElement.SetTex(CGeometry.CRectMake(x, y, size.width, size.height));
            var scaleVal = inElement.GetScaleValue();

            // Mirroring is done through the sign of the x scale. Taking absolute values first
            // means repeated calls with the same flag never flip the element back, and false
            // always clears an earlier mirror.
            if (isRotated)
            {
                inElement.SetScaleValue(CGeometry.CPointMake(-1 * Mathf.Abs(scaleVal.x), Mathf.Abs(scaleVal.y)));
            }
            else
            {
                inElement.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(scaleVal.x), Mathf.Abs(scaleVal.y)));
            }

        }

        /// <summary>
        /// Same texture and mirror setup as SetTextureForElement, but with a caller-supplied image
        /// path and size instead of data from an entity.
        /// </summary>
        public void SetTextureForElementWithImage(CRenderElement inElement, string inImagePath, CSize inSize, bool isRotated = false)
        {
            var graphics = new List<string>();
            graphics.Add(inImagePath);
            inElement.SetGraphics(graphics);

            var x = 0;
            var y = 0;

            inElement.SetTex(CGeometry.CRectMake(x, y, inSize.width, inSize.height));
            var scaleVal = inElement.GetScaleValue();

            if (isRotated)
            {
                inElement.SetScaleValue(CGeometry.CPointMake(-1 * Mathf.Abs(scaleVal.x), Mathf.Abs(scaleVal.y)));
            }
            else
            {
                inElement.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(scaleVal.x), Mathf.Abs(scaleVal.y)));
            }
        }

        /// <summary>
        /// Coroutine that builds a preview element for inEntity, fits it inside inElement, waits
        /// 0.2 seconds, renders it to a Texture2D with GetTextureForRenderElement, releases the
        /// preview and passes the texture to callBk. It must be started as a coroutine, and the
        /// callback runs only after the wait. inElement needs a usable frame, because its size
        /// drives the scaling.
        /// </summary>
        public IEnumerator GetTextureForGameObject(Action<Texture2D> callBk, CRenderElement inElement, SCGameEntity inEntity, string inFileName, bool isUnlocked = false, bool inShouldAddBg = false)
        {
            CRenderElement itemElement = null;
            CTileMap tileMap = mTilemapScene.GetTileMapInfo();
            SCGameEntityTypes entityType = inEntity.GetEntityType();
            uint entitySubType = inEntity.GetEntitySubType();

            // Only the subtype values listed in these branches get special builders. Any other
            // combination falls through to the generic tiled-entity path in the final else.
            if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
            (entitySubType == 4 || entitySubType == 17))
            {
                GenerateSpecialWallForElement(ref itemElement, inEntity);
            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                entitySubType == 28)
            {
                GenerateSpecialGardenWallForElement(ref itemElement, inEntity);
            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                (entitySubType == 2 || entitySubType == 16 || entitySubType == 27))
            {
                GenerateWallForElement(ref itemElement, inEntity);
            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                (entitySubType == 10 || entitySubType == 21 || entitySubType == 32))
            {

                GeneratePillarForElement(ref itemElement, inEntity, inShouldAddBg);

            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                (entitySubType == 9 || entitySubType == 12 ||
                 entitySubType == 22 || entitySubType == 19 ||
                 entitySubType == 20 || entitySubType == 23))
            {

                GenerateWallDecorForElement(ref itemElement, inEntity, inShouldAddBg);

            }

            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                (entitySubType == 30 || entitySubType == 31 || entitySubType == 33))
            {
                GenerateGardenWallDecorForElement(ref itemElement, inEntity, inShouldAddBg);

            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                (entitySubType == 3 || entitySubType == 14 || entitySubType == 25))
            {
                GenerateFloorForElement(ref itemElement, inEntity);
            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                (entitySubType == 5 || entitySubType == 15 || entitySubType == 26))
            {

                GenerateSpecialFloorForElement(ref itemElement, inEntity);

            }

            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems &&
                   (entitySubType == 2 || entitySubType == 3 || entitySubType == 4 || entitySubType == 5))
            {

                GenerateSeedForElement(ref itemElement, inEntity);

            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeRecipe)
            {

                // Recipes are shown as a cleared clone sized to the target frame and filled in the
                // complete cook state.
                itemElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                itemElement.SetName("ItemElement");
                itemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                itemElement.SetFrame(inElement.GetFrame());

                FillRecipeForElement(itemElement, (Int32)inEntity.GetEntityID(), SCCookStates.eSCCookStateComplete, true);


            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeActor &&
                    (entitySubType == 4 || entitySubType == 3 || entitySubType == 5))
            {

                // These actor subtypes use their state-1 image from the chefs folder under
                // kSCImagePath, sized to that image.
                string path = inEntity.GetImageName(1);
                path = SCDefaults.kSCImagePath + "/chefs/" + path;

                var itemSize = inEntity.GetImageSize(1);
                itemElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                itemElement.SetName("ItemElement");
                itemElement.SetFrame(CGeometry.CRectMake(0, 0, itemSize.width, itemSize.height));

                itemElement.SetGraphics(SCUtilities.GetStringArray(path));
                itemElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel(1));
            }


            else
            {
                // Generic path: the frame is computed at tile (0,0) with state 4. The entity must
                // be an SCTiledGameEntity for the cast below.
                var frameRecipe = GetCellFrame(tileMap, "Objects", 0, 0, inEntity, 4);

                var entity = ((SCTiledGameEntity)inEntity);

                itemElement = GetElementForEntity(entity, inElement.SortingLayer);

                UpdateElementDetailsForEntity(itemElement, inEntity);

                itemElement.SetFrame(frameRecipe);

                SetTextureForElement(itemElement, inEntity);

                itemElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                itemElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);

                LoadInitialStateForElement(inEntity, itemElement);

                // For store subtype 3, each element tagged in the "de_state" output places gets
                // its first graphic with any "_d" suffix removed and is made visible. The entity
                // must be an SCUtilityItem that has a "de_state" key.
                if (entityType == SCGameEntityTypes.eSCGameEntityTypeStore && entitySubType == 3)
                {
                    var deconConverter = inEntity as SCUtilityItem;
                    var outputPlaces = deconConverter.GetOutputPlaces();

                    var tagValues = outputPlaces["de_state"];
                    for (Int32 i = 0; i < tagValues.Count; i++)
                    {
                        var tag = tagValues[i];
                        var ele = itemElement.ChildWithTag(tag);
                        if (null != ele)
                        {
                            var garr = ele.GetGraphics();
                            if (garr.Count > 0)
                            {
                                var path = garr[0];
                                Int32 dpos = path.LastIndexOf(".");
                                Int32 upos = path.LastIndexOf("_");
                                // dStr holds the text from the last "_" up to the last ".", e.g.
                                // "bin_d.png" gives "_d". It is empty when there is no "_" or when
                                // the "." does not come after it.
                                string dStr = (upos >= 0 && dpos > upos) ? path.Substring(upos, dpos - upos) : string.Empty;

                                // "bin_d.png" becomes "bin" + ".png" = "bin.png". Paths with any
                                // other suffix are written back unchanged.
                                if (dpos >= 0 && dStr == "_d")
                                {
                                    string fistPart = path.Substring(0, upos);
                                    string lastPart = path.Substring(dpos, path.Length - dpos);
                                    path = fistPart + lastPart;
                                }
                                garr.Clear();
                                garr.Add(path);
                                ele.SetGraphics(garr);
                                ele.SetIsVisible(true);
                            }
                        }
                    }
                }
            }

            var itemRect = itemElement.GetFrame();
            var eleRec = inElement.GetFrame();

            // The item is first centred inside the target, and each axis gets its own fit ratio,
            // target size divided by item size.
            itemRect.origin = new CPoint((eleRec.size.width - itemRect.size.width) / 2.0f, (eleRec.size.height - itemRect.size.height) / 2.0f);
            CPoint scaleVal;
            scaleVal.x = eleRec.size.width / itemRect.size.width;
            scaleVal.y = eleRec.size.height / itemRect.size.height;

            // An item that is too big is shrunk uniformly by the smaller ratio, e.g. target
            // 200x100 and item 400x100 give ratios 0.5 and 1, so both become 0.5.
            if (scaleVal.x < 1.0f && scaleVal.x <= scaleVal.y)
            {
                scaleVal.y = scaleVal.x;
            }
            else if (scaleVal.y < 1.0f && scaleVal.y <= scaleVal.x)
            {
                scaleVal.x = scaleVal.y;
            }
            else
            {
                // An item that already fits keeps scale 1 and is moved to sit on the target's
                // bottom edge, e.g. target 200x200 and item 100x50 give origin (50,150).
                scaleVal.x = scaleVal.y = 1.0f;
                itemRect.origin = new CPoint((eleRec.size.width - itemRect.size.width) / 2.0f, eleRec.size.height - itemRect.size.height);
                // Keep the item bottom anchored - for when we are showing the special coin stacks or maybe in future, sets too
            }

            // Floor subtypes override the fit with a fixed half scale and are shifted 32 down.
            // Actors outside subtypes 3, 4 and 5 are enlarged to 1.2 and shifted 20 up. Both
            // overrides replace the fit computed above.
            if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                (entitySubType == 3 || entitySubType == 14 ||
                 entitySubType == 25 || entitySubType == 5 || entitySubType == 15 || entitySubType == 26))
            {
                scaleVal.x = scaleVal.y = 0.5f;
                itemRect.origin.y += 32.0f;

            }
            else if (entityType == SCGameEntityTypes.eSCGameEntityTypeActor &&
                (entitySubType != 4 && entitySubType != 3 && entitySubType != 5))
            {
                scaleVal.x = scaleVal.y = 1.2f;
                itemRect.origin.y -= 20.0f;
            }

            itemElement.SetFrame(itemRect);
            itemElement.SetScaleValue(scaleVal);

            inElement.AddChild(itemElement);

            inElement.SetAnchorPoint(new CPoint(0, 0));
            inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

            // An item with no children is drawn white here, while one with children keeps the
            // colour its builder gave it.
            if (itemElement.GetSubElements().Count == 0)
            {
                itemElement.SetColor(SCDefaults.SC_WHITE_COLOR);
            }

            // The capture rectangle (0,0,1,1) is passed to GetTextureForRenderElement as given.
            var camRect = CGeometry.CRectMake(0, 0, 1, 1);

            var subElements = itemElement.GetSubElements();
            {
                for (var i = 0; i < subElements.Count; ++i)
                {
                    var ele = subElements[i];

                    // Children that have their own sub-elements are advanced one frame: segmented
                    // animations step once, and an Animator found on the element or its container
                    // is updated by 0.1 seconds. The clip is then sampled at 0.1 seconds so the
                    // captured pose is not the very first frame.
                    if (ele.GetSubElements().Count > 0)
                    {
                        var animArr = ele.Animations();
                        for (Int32 j = 0; j < animArr.Count; j++)
                        {
                            var segAnim = animArr[j] as CSegmentedAnimation;
                            if (segAnim != null)
                                segAnim.UpdateToNextFrame();
                        }


                        var animator = ele.GetComponent<Animator>();
                        if (animator == null && ele.m_Container != null)
                        {
                            animator = ele.m_Container.GetComponent<Animator>();
                        }

                        if (animator != null)
                        {
                            animator.updateMode = AnimatorUpdateMode.Normal;
                            // AlwaysAnimate makes sure the update is not skipped when the element
                            // is off-screen or culled.
                            animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
                            animator.Update(0.1f);

                            var clipInfos = animator.GetCurrentAnimatorClipInfo(0);
                            if (clipInfos.Length > 0)
                                clipInfos[0].clip.SampleAnimation(ele.gameObject, 0.1f);
                        }
                    }
                }
            }

            yield return new WaitForSeconds(0.2f);
            var finalScale = 1.0f;

            // The texture is taken before itemElement is released, so the capture sees the fully
            // built preview.
            var texObj = CRenderElement.GetTextureForRenderElement(itemElement, camRect, inFileName, finalScale, !isUnlocked);

            inElement.SetAnchorPoint(new CPoint(0, 0));
            // inElement was cleared to transparent while the item was added; it is set back to
            // white once the capture is done.
            inElement.SetColor(SCDefaults.SC_WHITE_COLOR);

            itemElement.Release();

            callBk(texObj);

            yield return null;

        }

        /// <summary>
        /// Builds a wall preview from three copies of the entity's image, at (-64,0), (0,32) and
        /// (64,64), each step adding 64 in x and 32 in y. A left arrow at (-150,64) and a right
        /// arrow at (130,220) frame the copies. The parent frame is the cell frame at tile (0,0)
        /// made 64 taller to fit the run.
        /// </summary>
        public void GenerateWallForElement(ref CRenderElement inElement, SCGameEntity inEntity)
        {
            CTileMap tileMap = mTilemapScene.GetTileMapInfo();
            CRect frameRecipe = GetCellFrame(tileMap, "Objects", 0, 0, inEntity);

            //set the masterItemElement frame as the frameRecipe so that we can draw the child elements in given points wrt to the parent elements
            inElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            inElement.SetName("ItemElement");
            inElement.SetFrame(CGeometry.CRectMake(frameRecipe.origin.x, frameRecipe.origin.y, frameRecipe.size.width, frameRecipe.size.height + 64f));
            inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

            // The same ele1 variable is reused for every child: each clone is framed, textured,
            // added to inElement, then released and cleared before the next clone is made.
            var ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            ele1.SetFrame(CGeometry.CRectMake(-150, 64, frameRecipe.size.width, 30));

            SetTextureForElementWithImage(ele1, "assets/images/ui_graphics/common/arrow_l_0001.png", inEntity.GetImageSize(0));

            // For the arrows, the texture size is then set to the texture rect, which was built
            // from the entity's state-0 image size.
            ele1.SetTextureSizeToTex();
            ele1.ZOrder = 0;
            inElement.AddChild(ele1);
            ele1.Release();
            ele1 = null;

            ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement(false);

            ele1.SetFrame(CGeometry.CRectMake(-64, 0, frameRecipe.size.width, frameRecipe.size.height));

            SetTextureForElement(ele1, inEntity);
            ele1.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel(0));
            ele1.ZOrder = 0;
            inElement.AddChild(ele1);
            ele1.Release();
            ele1 = null;

            ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            ele1.SetFrame(CGeometry.CRectMake(0, 32, frameRecipe.size.width, frameRecipe.size.height));
            SetTextureForElement(ele1, inEntity);
            ele1.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel(0));
            ele1.ZOrder = 0;
            inElement.AddChild(ele1);
            ele1.Release();
            ele1 = null;

            ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            ele1.SetFrame(CGeometry.CRectMake(64, 64, frameRecipe.size.width, frameRecipe.size.height));
            SetTextureForElement(ele1, inEntity);
            ele1.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel(0));
            ele1.ZOrder = 0;
            inElement.AddChild(ele1);
            ele1.Release();
            ele1 = null;


            ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            ele1.SetFrame(CGeometry.CRectMake(130, 220, frameRecipe.size.width, 30));

            SetTextureForElementWithImage(ele1, "assets/images/ui_graphics/common/arrow_r_0001.png", inEntity.GetImageSize(0));

            ele1.SetTextureSizeToTex();
            ele1.ZOrder = 0;
            inElement.AddChild(ele1);
            ele1.Release();
            ele1 = null;
        }

        /// <summary>
        /// Builds a preview with the real entity image in the middle at (0,32), flanked by two
        /// faded copies of dummy_wall.png at (-64,0) and (64,64). The dummies are sized from the
        /// first decorative entity of subtype 2.
        /// </summary>
        public void GenerateSpecialWallForElement(ref CRenderElement inElement, SCGameEntity inEntity)
        {
            CTileMap tileMap = mTilemapScene.GetTileMapInfo();

            var gameEntites = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 2);

            SCGameEntity gameEntity = null;
            // GetCellFrame accepts a null gameEntity and gives a zero-size frame, but the
            // GetImageSize calls below need the subtype-2 list to hold at least one entity.
            if (gameEntites.Count > 0)
                gameEntity = gameEntites[0];

            var dummyRect = GetCellFrame(tileMap, "Objects", 0, 0, gameEntity);

            //set the masterItemElement frame as the frameRecipe so that we can draw the child elements in given points wrt to the parent elements
            inElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);           
            inElement.SetName("ItemElement");
            inElement.SetFrame(CGeometry.CRectMake(dummyRect.origin.x, dummyRect.origin.y, dummyRect.size.width, dummyRect.size.height + 64f));
            inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);


            var ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            ele1.SetFrame(CGeometry.CRectMake(-64, 0, dummyRect.size.width, dummyRect.size.height));

            ele1.SetColor(SCDefaults.SC_LIGHT_FADED_COLOR);
            
            SetTextureForElementWithImage(ele1, "assets/images/ui_graphics/decorative_scene/dummy_wall.png", gameEntity.GetImageSize(0));

            inElement.AddChild(ele1);
            ele1.Release();
            ele1 = null;




            ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement(false);

            // The middle piece takes its size from inEntity's own cell frame, while the flanking
            // pieces use the reference entity's size.
            var frameRect = GetCellFrame(tileMap, "Objects", 0, 0, inEntity);

            ele1.SetFrame(CGeometry.CRectMake(0, 32, frameRect.size.width, frameRect.size.height));

            SetTextureForElement(ele1, inEntity);
            ele1.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel(0));
            ele1.ZOrder = 0;
            inElement.AddChild(ele1);
            ele1.Release();
            ele1 = null;


            ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            ele1.SetFrame(CGeometry.CRectMake(64, 64, dummyRect.size.width, dummyRect.size.height));

            ele1.SetColor(SCDefaults.SC_LIGHT_FADED_COLOR);

            SetTextureForElementWithImage(ele1, "assets/images/ui_graphics/decorative_scene/dummy_wall.png", gameEntity.GetImageSize(0));

            ele1.ZOrder = 0;
            inElement.AddChild(ele1);
            ele1.Release();
            ele1 = null;


        }

        /// <summary>
        /// Same three-piece layout as GenerateSpecialWallForElement, but with dummy_garden_wall.png
        /// sized from the first decorative entity of subtype 27, and the parent framed from the
        /// real entity's cell.
        /// </summary>
        public void GenerateSpecialGardenWallForElement(ref CRenderElement inElement, SCGameEntity inEntity)
        {
            CTileMap tileMap = mTilemapScene.GetTileMapInfo();

            var gameEntites = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 27);

            SCGameEntity gameEntity = null;
            if (gameEntites.Count > 0)
                gameEntity = gameEntites[0];

            var dummyRect = GetCellFrame(tileMap, "Objects", 0, 0, gameEntity);

            var realRect = GetCellFrame(tileMap, "Objects", 0, 0, inEntity);

            //set the masterItemElement frame as the frameRecipe so that we can draw the child elements in given points wrt to the parent elements
            inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
            inElement.SetName("ItemElement");
            inElement.SetFrame(CGeometry.CRectMake(realRect.origin.x, realRect.origin.y, realRect.size.width, realRect.size.height + 64f));
            inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
          

            var ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement();
            // The dummies are pushed down by the height difference so their bottoms line up with
            // the real piece, e.g. real height 200 and dummy height 150 put the left dummy at y 50
            // and the right one at 64 + 50 = 114.
            ele1.SetFrame(CGeometry.CRectMake(-64, realRect.size.height-dummyRect.size.height, dummyRect.size.width, dummyRect.size.height));

            ele1.SetColor(SCDefaults.SC_LIGHT_FADED_COLOR);

            SetTextureForElementWithImage(ele1, "assets/images/ui_graphics/decorative_scene/dummy_garden_wall.png", gameEntity.GetImageSize(0));

            inElement.AddChild(ele1);
            ele1.Release();                      
            ele1 = null;


            ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement();
            
            // frameRect is computed the same way as realRect above, so the middle piece has the
            // real entity's size.
            var frameRect = GetCellFrame(tileMap, "Objects", 0, 0, inEntity);
            ele1.SetFrame(CGeometry.CRectMake(0, 32, frameRect.size.width, frameRect.size.height));

            SetTextureForElement(ele1, inEntity);
            ele1.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel(0));
            ele1.ZOrder = 0;

            inElement.AddChild(ele1);
            ele1.Release();
            ele1 = null;
                        
            ele1 = SCUnityAnimationController.Instance().GetClonedRenderElement();
            ele1.SetFrame(CGeometry.CRectMake(64, 64+(realRect.size.height - dummyRect.size.height), dummyRect.size.width, dummyRect.size.height));

            ele1.SetColor(SCDefaults.SC_LIGHT_FADED_COLOR);

            SetTextureForElementWithImage(ele1, "assets/images/ui_graphics/decorative_scene/dummy_garden_wall.png", gameEntity.GetImageSize(0));

            ele1.ZOrder = 0;
            inElement.AddChild(ele1);
            ele1.Release();
            ele1 = null;
        }
	}

}
