/*
 * Builds the render-element trees that show decorative items: pillars and wall decor (either alone
 * or in front of three wall segments), garden wall decor, floors, special floors and seeds. It
 * also decides whether a wall-side item is flipped to match a neighbouring wall. Each Generate
 * method overwrites its ref element argument with a fresh clone from SCUnityAnimationController,
 * which it never reads first. It frames that clone from the tile map's "Objects" cell frame and
 * hangs child elements on it, releasing every cloned child once it is added to its parent. In
 * GenerateFloorForElement, offsets and sizes pass through ConvertValue, which halves them when
 * SCUtilities.IsDeviceIPad() is false.
 */
using Neuron;
using UnityEngine;

namespace StarChef {
	public partial class SCGameObjectManager {
		/** @fn:GeneratePillarForElement(ref CRenderElement, SCGameEntity, bool)
     *  @brief default object for pillar.
     *  @scope public
     */
		public void GeneratePillarForElement(ref CRenderElement inElement, SCGameEntity inEntity,
			bool inShouldAttachWall) {
			// The first decorative entity of the wall ingredient category, if any, supplies the
			// cell frame for the container. The pillar is drawn over three wall segments only when
			// inShouldAttachWall is set and such an entity exists; otherwise the pillar element
			// itself is returned.
			var tileMap = mTilemapScene.GetTileMapInfo();

			var decorativeEntitys = SCGameEntityManager.Instance.GetGameEntityList(
				SCGameEntityTypes.eSCGameEntityTypeDecorative,
				(uint)SCDecorativeItemTypes.eSCDecorativeItemTypeDecorWallIngredientCategory);
			// Only the first list entry is used. An empty list leaves wallEntity null, which sends
			// control to the unattached branch below.
			SCGameEntity wallEntity = null;
			if (decorativeEntitys.Count > 0) {
				wallEntity = decorativeEntitys[0];
			}

			var cellRect = GetCellFrame(tileMap, "Objects", 0, 0, wallEntity);

			if (inShouldAttachWall && wallEntity != null) {
				// The container's height is the cell height plus 64, which matches the bottom edge
				// of the lowest wall segment, whose frame spans y 64 to 64 + height. Its clear
				// color leaves only the children visible.
				inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
				inElement.SetName("ItemElement");
				inElement.SetFrame(
					CGeometry.CRectMake(cellRect.origin.x, (float)(cellRect.origin.y),
						cellRect.size.width, cellRect.size.height + 64), false);
				inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

				// Three wall segments step diagonally to (-64, 0), (0, 32) and (64, 64), each the
				// size of the wall cell and faded. They are textured from the fixed wall image at
				// the wall entity's image size, not from the wall entity's own texture.
				var tempElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
				tempElement.SetFrame(CGeometry.CRectMake(-64, 0, cellRect.size.width, cellRect.size.height));
				tempElement.SetColor(SCDefaults.SC_LIGHT_FADED_COLOR);
				SetTextureForElementWithImage(tempElement,
					"assets/images/ui_graphics/decorative_scene/dummy_wall.png",
					wallEntity.GetImageSize());
				inElement.AddChild(tempElement);
				tempElement.Release();
				tempElement = null;

				tempElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
				tempElement.SetFrame(CGeometry.CRectMake(0, 32, cellRect.size.width, cellRect.size.height));
				tempElement.SetColor(SCDefaults.SC_LIGHT_FADED_COLOR);
				SetTextureForElementWithImage(tempElement,
					"assets/images/ui_graphics/decorative_scene/dummy_wall.png",
					wallEntity.GetImageSize());
				tempElement.ZOrder = 0;
				inElement.AddChild(tempElement);
				tempElement.Release();
				tempElement = null;

				tempElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
				tempElement.SetFrame(CGeometry.CRectMake(64, 64, cellRect.size.width, cellRect.size.height));
				tempElement.SetColor(SCDefaults.SC_LIGHT_FADED_COLOR);
				SetTextureForElementWithImage(tempElement,
					"assets/images/ui_graphics/decorative_scene/dummy_wall.png",
					wallEntity.GetImageSize());
				tempElement.ZOrder = 0;
				inElement.AddChild(tempElement);
				tempElement.Release();
				tempElement = null;

				CRenderElement itemObjectElement = null;

				// The item takes its size from its own cell frame, but its position comes from the
				// entity manager's UI display position for its type and subtype, not from
				// cellRect.
				var itemcellRect = GetCellFrame(tileMap, "Objects", 0, 0, inEntity);
				var entityPos = SCGameEntityManager.Instance.GetUIDisplayPositionForEntity(
					inEntity.GetEntityType(),
					(int)inEntity.GetEntitySubType());

				var utilityItem = (SCUtilityItem)inEntity;
				// Detail-schema items are built by GetElementForEntity in the container's sorting
				// layer, then tagged and given their initial state. Other items get a plain clone
				// carrying the entity's texture and alpha level.
				if (utilityItem != null && utilityItem.UsesDetailSchema()) {
					// Created from detail
					itemObjectElement = GetElementForEntity(
						(SCTiledGameEntity)inEntity, inElement.SortingLayer);
					UpdateElementDetailsForEntity(itemObjectElement, inEntity);
					itemObjectElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
					LoadInitialStateForElement(inEntity, itemObjectElement);
				} else {
					itemObjectElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
					SetTextureForElement(itemObjectElement, inEntity);
					itemObjectElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
				}
				itemObjectElement.SetFrame(CGeometry.CRectMake(entityPos.x, entityPos.y,
					itemcellRect.size.width, itemcellRect.size.height));
				itemObjectElement.ZOrder = 0;
				inElement.AddChild(itemObjectElement);
				itemObjectElement.Release();
			} else {
				// Without walls the item element is returned directly. Detail-schema items are
				// built in the "Default" sorting layer, and the frame combines cellRect's origin
				// with the item's own image size.
				var imageSize3 = inEntity.GetImageSize();
				var utilityItem = (SCUtilityItem)inEntity;
				if (utilityItem != null && utilityItem.UsesDetailSchema()) {
					// Created from detail
					inElement = GetElementForEntity(
						(SCTiledGameEntity)inEntity, "Default");
					UpdateElementDetailsForEntity(inElement, inEntity);
					inElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
					LoadInitialStateForElement(inEntity, inElement);
				} else {
					inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
					inElement.SetName("ItemElement");
					SetTextureForElement(inElement, inEntity);
					inElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
					inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				}
				inElement.SetFrame(
					CGeometry.CRectMake(cellRect.origin.x, cellRect.origin.y, imageSize3.width, imageSize3.height));
			}
		}

		/** @fn:GenerateWallDecorForElement(ref CRenderElement, SCGameEntity, bool)
     *  @brief default object for wall decor.
     *  @scope private
     */
		void GenerateWallDecorForElement(ref CRenderElement inElement, SCGameEntity inEntity,
			bool inShouldAttachWall) {
			// The layout matches the pillar, with two differences: the wall segments draw the wall
			// entity's own texture and alpha level, and drawing them also needs
			// SCUtilities.IsDeviceIPad() to be true.
			var tileMap = mTilemapScene.GetTileMapInfo();

			var decorativeEntitys = SCGameEntityManager.Instance.GetGameEntityList(
				SCGameEntityTypes.eSCGameEntityTypeDecorative,
				(uint)SCDecorativeItemTypes.eSCDecorativeItemTypeDecorWallIngredientCategory);
			SCGameEntity wallEntity = null;
			if (decorativeEntitys.Count > 0) {
				wallEntity = decorativeEntitys[0];
			}

			var cellRect = GetCellFrame(tileMap, "Objects", 0, 0, wallEntity);

			if (inShouldAttachWall) {
				inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
				inElement.SetName("ItemElement");
				inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

				// Only on a tablet, with a wall entity, are the wall segments drawn behind the
				// decor; otherwise just the item is placed in its own cell frame at 0,0.
				if (SCUtilities.IsDeviceIPad() && wallEntity != null) {
					inElement.SetFrame(
						CGeometry.CRectMake(cellRect.origin.x, (float)(cellRect.origin.y),
							cellRect.size.width, cellRect.size.height + 64));

					CRenderElement itemWallElement1;
					itemWallElement1 = SCUnityAnimationController.Instance().GetClonedRenderElement();
					itemWallElement1.SetFrame(CGeometry.CRectMake(-64, 0, cellRect.size.width, cellRect.size.height));
					SetTextureForElement(itemWallElement1, wallEntity);
					itemWallElement1.SetTextureAlphaLevel((TextureAlpha)wallEntity.GetAlphaLevel());
					inElement.AddChild(itemWallElement1);
					itemWallElement1.Release();
					itemWallElement1 = null;

					var itemWallElement2 = SCUnityAnimationController.Instance().GetClonedRenderElement();
					itemWallElement2.SetFrame(CGeometry.CRectMake(0, 32, cellRect.size.width, cellRect.size.height));
					SetTextureForElement(itemWallElement2, wallEntity);
					itemWallElement2.SetTextureAlphaLevel((TextureAlpha)wallEntity.GetAlphaLevel());
					itemWallElement2.ZOrder = 0;
					inElement.AddChild(itemWallElement2);
					itemWallElement2.Release();
					itemWallElement2 = null;

					var itemWallElement3 = SCUnityAnimationController.Instance().GetClonedRenderElement();
					itemWallElement3.SetFrame(CGeometry.CRectMake(64, 64, cellRect.size.width, cellRect.size.height));
					SetTextureForElement(itemWallElement3, wallEntity);
					itemWallElement3.SetTextureAlphaLevel((TextureAlpha)wallEntity.GetAlphaLevel());
					itemWallElement3.ZOrder = 0;
					inElement.AddChild(itemWallElement3);
					itemWallElement3.Release();
					itemWallElement3 = null;

					CRenderElement itemObjectElement = null;

					// As with the pillar, the item sits on top of the three segments at the
					// manager's display position for its type and subtype, sized to its own cell
					// frame.
					var itemcellRect = GetCellFrame(tileMap, "Objects", 0, 0, inEntity);
					var entityPos = SCGameEntityManager.Instance.GetUIDisplayPositionForEntity(
						inEntity.GetEntityType(),
						(int)inEntity.GetEntitySubType());

					var utilityItem1 = (SCUtilityItem)inEntity;
					if (utilityItem1.UsesDetailSchema()) {
						// Created from detail
						itemObjectElement = GetElementForEntity(
							(SCTiledGameEntity)inEntity, inElement.SortingLayer);
						UpdateElementDetailsForEntity(itemObjectElement, inEntity);
						itemObjectElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
						LoadInitialStateForElement(inEntity, itemObjectElement);
					} else {
						itemObjectElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
						SetTextureForElement(itemObjectElement, inEntity);
						itemObjectElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
					}

					itemObjectElement.SetFrame(CGeometry.CRectMake(entityPos.x, entityPos.y,
						itemcellRect.size.width, itemcellRect.size.height));
					itemObjectElement.ZOrder = 0;
					inElement.AddChild(itemObjectElement);
					itemObjectElement.Release();
				} else {
					// Here the container is framed by the item's own cell frame and the item child
					// fills it from 0,0. No wall segments or display-position offsets apply.
					var itemcellRect = GetCellFrame(tileMap, "Objects", 0, 0, inEntity);

					inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
					inElement.SetName("ItemElement");
					inElement.SetFrame(
						CGeometry.CRectMake(itemcellRect.origin.x, itemcellRect.origin.y,
							itemcellRect.size.width, itemcellRect.size.height));
					inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

					CRenderElement itemObjectElement = null;

					var utilityItem2 = (SCUtilityItem)inEntity;
					if (utilityItem2.UsesDetailSchema()) {
						// Created from detail
						itemObjectElement = GetElementForEntity(
							(SCTiledGameEntity)inEntity, inElement.SortingLayer);
						UpdateElementDetailsForEntity(itemObjectElement, inEntity);
						itemObjectElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
						LoadInitialStateForElement(inEntity, itemObjectElement);
					} else {
						itemObjectElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
						SetTextureForElement(itemObjectElement, inEntity);
						itemObjectElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
					}
					itemObjectElement.SetFrame(CGeometry.CRectMake(0, 0, itemcellRect.size.width, itemcellRect.size.height));
					inElement.AddChild(itemObjectElement);
					itemObjectElement.Release();
				}
			} else {
				// Unattached wall decor is returned directly, placed at the wall cell's origin but
				// sized to the item's own image size.
				var imageSize3 = inEntity.GetImageSize();
				var utilityItem = (SCUtilityItem)inEntity;
				if (utilityItem.UsesDetailSchema()) {
					inElement = GetElementForEntity(
						(SCTiledGameEntity)inEntity, "Default");
					UpdateElementDetailsForEntity(inElement, inEntity);
					inElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
					LoadInitialStateForElement(inEntity, inElement);
					// Created from detail
				} else {
					inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
					inElement.SetName("ItemElement");
					SetTextureForElement(inElement, inEntity);
					inElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
					inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				}
				inElement.SetFrame(
					CGeometry.CRectMake(cellRect.origin.x, cellRect.origin.y, imageSize3.width, imageSize3.height));
			}
		}

		/** @fn:GenerateGardenWallDecorForElement(ref CRenderElement *, SCGameEntity *, bool)
     *  @brief handles the garden wall decor item.
     *  @scope public
     */
		public void GenerateGardenWallDecorForElement(ref CRenderElement inElement, SCGameEntity inEntity,
			bool inShouldAttachWall) {
			// Garden wall decor takes its wall entity from the garden wall category. The wall
			// branch calls wallEntity.GetAlphaLevel() with no null check or device check, so it
			// needs that category to hold at least one entity.
			var tileMap = mTilemapScene.GetTileMapInfo();

			var decorativeEntitys = SCGameEntityManager.Instance.GetGameEntityList(
				SCGameEntityTypes.eSCGameEntityTypeDecorative,
				(uint)SCDecorativeItemTypes.eSCDecorativeItemTypeDecorGardenWallCategory);
			SCGameEntity wallEntity = null;
			if (decorativeEntitys.Count > 0) {
				wallEntity = decorativeEntitys[0];
			}

			var cellRect = GetCellFrame(tileMap, "Objects", 0, 0, wallEntity);

			if (inShouldAttachWall) {
				inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
				inElement.SetName("ItemElement");
				inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

				// The container is the wall cell plus 64 in height, the same envelope as the
				// pillar's, with segments at (-64, 0), (0, 32) and (64, 64).
				inElement.SetFrame(
					CGeometry.CRectMake(cellRect.origin.x, (float)(cellRect.origin.y),
						cellRect.size.width, cellRect.size.height + 64));

				CRenderElement wallElement1;
				wallElement1 = SCUnityAnimationController.Instance().GetClonedRenderElement();
				wallElement1.SetFrame(CGeometry.CRectMake(-64, 0, cellRect.size.width, cellRect.size.height));
				SetTextureForElement(wallElement1, wallEntity);
				wallElement1.SetTextureAlphaLevel((TextureAlpha)wallEntity.GetAlphaLevel());
				wallElement1.ZOrder = 0;
				inElement.AddChild(wallElement1);
				wallElement1.Release();
				wallElement1 = null;

				var itemWallElement2 = SCUnityAnimationController.Instance().GetClonedRenderElement();
				itemWallElement2.SetFrame(CGeometry.CRectMake(0, 32, cellRect.size.width, cellRect.size.height));
				SetTextureForElement(itemWallElement2, wallEntity);
				itemWallElement2.SetTextureAlphaLevel((TextureAlpha)wallEntity.GetAlphaLevel());
				itemWallElement2.ZOrder = 0;
				inElement.AddChild(itemWallElement2);
				itemWallElement2.Release();
				itemWallElement2 = null;

				var itemWallElement3 = SCUnityAnimationController.Instance().GetClonedRenderElement();
				itemWallElement3.SetFrame(CGeometry.CRectMake(64, 64, cellRect.size.width, cellRect.size.height));
				SetTextureForElement(itemWallElement3, wallEntity);
				itemWallElement3.SetTextureAlphaLevel((TextureAlpha)wallEntity.GetAlphaLevel());
				itemWallElement3.ZOrder = 0;
				inElement.AddChild(itemWallElement3);
				itemWallElement3.Release();
				itemWallElement3 = null;

				CRenderElement itemObjectElement = null;

				// The item's position again comes from the manager's display position and its size
				// from its own cell frame.
				var itemcellRect = GetCellFrame(tileMap, "Objects", 0, 0, inEntity);
				var entityPos = SCGameEntityManager.Instance.GetUIDisplayPositionForEntity(
					inEntity.GetEntityType(),
					(int)inEntity.GetEntitySubType());

				var utilityItem2 = (SCUtilityItem)inEntity;
				if (utilityItem2.UsesDetailSchema()) {
					// Created from detail
					itemObjectElement = GetElementForEntity(
						(SCTiledGameEntity)inEntity, inElement.SortingLayer);
					UpdateElementDetailsForEntity(itemObjectElement, inEntity);
					itemObjectElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
					LoadInitialStateForElement(inEntity, itemObjectElement);
				} else {
					itemObjectElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
					SetTextureForElement(itemObjectElement, inEntity);
					itemObjectElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
					// Unlike the pillar and wall decor item children, this plain item child is
					// also set to the clear color.
					itemObjectElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				}
				itemObjectElement.SetFrame(CGeometry.CRectMake(entityPos.x, entityPos.y,
					itemcellRect.size.width, itemcellRect.size.height));
				itemObjectElement.ZOrder = 0;
				inElement.AddChild(itemObjectElement);
				itemObjectElement.Release();
			} else {
				// Without walls the garden item is returned directly, at the wall cell's origin
				// with its own image size.
				var imageSize3 = inEntity.GetImageSize();
				var utilityItem = (SCUtilityItem)inEntity;
				if (utilityItem.UsesDetailSchema()) {
					inElement = GetElementForEntity(
						(SCTiledGameEntity)inEntity, "Default");
					UpdateElementDetailsForEntity(inElement, inEntity);
					// Created from detail
					inElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
					LoadInitialStateForElement(inEntity, inElement);
				} else {
					inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
					inElement.SetName("ItemElement");
					SetTextureForElement(inElement, inEntity);
					inElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
					inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				}
				inElement.SetFrame(
					CGeometry.CRectMake(cellRect.origin.x, cellRect.origin.y, imageSize3.width, imageSize3.height));
			}
		}

		/** @fn:GenerateFloorForElement(ref CRenderElement *, SCGameEntity*)
     *  @brief
     *  @scope public
     */
		public void GenerateFloorForElement(ref CRenderElement inElement, SCGameEntity inEntity) {
			// Builds a 2 by 2 diamond of floor tiles, each with a side strip beneath it, plus four
			// arrow images around them. Off the tablet xOffSet becomes 64 and yOffSet 96 / 3 = 32,
			// so a 128 by 64 cell gives a 64 by 96 container; on a tablet the container is 128 by
			// 160.
			var tileMap = mTilemapScene.GetTileMapInfo();
			var cellRect = CGeometry.CRectZero;

			cellRect = GetCellFrame(tileMap, "Objects", 0, 0, inEntity);

			var xOffSet = 0;
			var yOffSet = 96;
			int zOffSet;

			if (!SCUtilities.IsDeviceIPad()) {
				xOffSet = 64;
				yOffSet = yOffSet / 3;
			}

			inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
			inElement.SetName("ItemElement");
			inElement.SetFrame(
				CGeometry.CRectMake(cellRect.origin.x, (float)(cellRect.origin.y),
					cellRect.size.width - xOffSet, cellRect.size.height + yOffSet));
			inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			var rowsize = 2;
			var collumnsize = 2;
			// zOffSet 48 lifts every tile and arrow. It is subtracted before ConvertValue runs, so
			// off the tablet the whole sum is halved, not just the tile offset.
			zOffSet = 48;

			// Tile width, tile height and side-strip depth are converted once here; each tile's
			// position is converted inside the loop.
			var scalledWidth = ConvertValue(cellRect.size.width);
			var scalledHeight = ConvertValue(cellRect.size.height);
			var scalledZ = ConvertValue((float)zOffSet);

			CRenderElement tempElement = null;
			for (var i = 0; i < rowsize; i++) {
				for (var j = 0; j < collumnsize; j++) {
					tempElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
					// The positions form a diamond: (i, j) = (0,0), (0,1), (1,0), (1,1) give (0,
					// -48), (64, -16), (-64, -16) and (0, 16) on a tablet, and half of each, e.g.
					// (32, -8), otherwise.
					tempElement.SetFrame(
						CGeometry.CRectMake(ConvertValue((j - i) * 64),
							ConvertValue((i + j) * 32 - zOffSet), scalledWidth,
							scalledHeight));
					SetTextureForElement(tempElement, inEntity, false, 1);
					tempElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
					tempElement.ZOrder = 0;
					inElement.AddChild(tempElement);

					// Each tile gets a side strip as its own child, at x equal to minus half the
					// tile frame's width and y 0. The strip is as wide as the tile and scalledZ
					// high (48, or 24 off the tablet), and is drawn from a fixed floor image with
					// the entity's alpha.
					var sideFloorElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
					var tileFrame = tempElement.GetFrame();
					tileFrame = CGeometry.CRectMake(-tileFrame.size.width/2, 0, scalledWidth, scalledZ);
					sideFloorElement.SetFrame(tileFrame);
					sideFloorElement.SetGraphics(
						SCUtilities.GetStringArray("assets/images/decorative/floor/dummy_floor.png", null));
					sideFloorElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
					sideFloorElement.ZOrder = 0;
					tempElement.AddChild(sideFloorElement);
					sideFloorElement.Release();
					// The tile is released only after its side strip is attached, because the
					// strip is added to the tile, not to the container.
					tempElement.Release();
					tempElement = null;
				}
			}

			// Right-arrow images go at x = ±102 and y = 102 - 48 = 54; left-arrow images go at x =
			// ±100 and y = -20 - 48 = -68. Off the tablet these halve to (±51, 27) and (±50, -34).
			// In each pair exactly one call passes an extra true to SetTextureForElementWithImage.
			tempElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
			tempElement.SetFrame(CGeometry.CRectMake(
				ConvertValue(102), ConvertValue(102 - zOffSet), ConvertValue(cellRect.size.width),
				ConvertValue(cellRect.size.height)));
			SetTextureForElementWithImage(tempElement, "assets/images/ui_graphics/common/arrow_r_0001.png",
				inEntity.GetImageSize(1));
			tempElement.SetTextureSizeToTex();
			tempElement.ZOrder = 0;
			inElement.AddChild(tempElement);
			tempElement.Release();
			tempElement = null;

			tempElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
			tempElement.SetFrame(CGeometry.CRectMake(
				ConvertValue(-102), ConvertValue(102 - zOffSet), ConvertValue(cellRect.size.width),
				ConvertValue(cellRect.size.height)));
			SetTextureForElementWithImage(tempElement, "assets/images/ui_graphics/common/arrow_r_0001.png",
				inEntity.GetImageSize(1), true);
			tempElement.SetTextureSizeToTex();
			tempElement.ZOrder = 0;
			inElement.AddChild(tempElement);
			tempElement.Release();
			tempElement = null;

			tempElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
			tempElement.SetFrame(CGeometry.CRectMake(
				ConvertValue(100), ConvertValue(-20 - zOffSet), ConvertValue(cellRect.size.width),
				ConvertValue(cellRect.size.height)));
			SetTextureForElementWithImage(tempElement, "assets/images/ui_graphics/common/arrow_l_0001.png",
				inEntity.GetImageSize(1), true);
			tempElement.SetTextureSizeToTex();
			tempElement.ZOrder = 0;
			inElement.AddChild(tempElement);
			tempElement.Release();
			tempElement = null;

			tempElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
			tempElement.SetFrame(CGeometry.CRectMake(
				ConvertValue(-100), ConvertValue(-20 - zOffSet), ConvertValue(cellRect.size.width),
				ConvertValue(cellRect.size.height)));
			SetTextureForElementWithImage(tempElement, "assets/images/ui_graphics/common/arrow_l_0001.png",
				inEntity.GetImageSize(1));
			tempElement.SetTextureSizeToTex();
			tempElement.ZOrder = 0;
			inElement.AddChild(tempElement);
			tempElement.Release();
			tempElement = null;
		}

		/** @fn:GenerateSpecialFloorForElement(ref CRenderElement *, SCGameEntity*)
     * @scope public
     */
		public void GenerateSpecialFloorForElement(ref CRenderElement inElement, SCGameEntity inEntity) {
			// Builds one large floor tile with a side strip beneath it, using fixed offsets rather
			// than ConvertValue. The container is the item's cell frame made yOffSet taller: 96 on
			// a tablet, 96 / 3 = 32 otherwise.
			var tileMap = mTilemapScene.GetTileMapInfo();

			var tempVector = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative,
				(int)SCDecorativeItemTypes.eSCDecorativeItemTypeDecorFloorCategory);
			SCGameEntity wallEntity = null;
			if (tempVector.Count > 0) {
				wallEntity = tempVector[0];
			}

			var cellRect = CGeometry.CRectZero;

			cellRect = GetCellFrame(tileMap, "Objects", 0, 0, inEntity);

			var yOffSet = 96;

			if (!SCUtilities.IsDeviceIPad()) {
				yOffSet = yOffSet/3;
			}

			inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
			inElement.SetName("ItemElement");
			inElement.SetFrame(
				CGeometry.CRectMake(cellRect.origin.x, (float)(cellRect.origin.y),
					cellRect.size.width, cellRect.size.height + yOffSet));
			inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			var tempElement = SCUnityAnimationController.Instance().GetClonedRenderElement();

			// For a 128 by 64 cell the tile is 384 by 176 at (-128, -48) on a tablet, and 192 by
			// 88 at (-32, -48) otherwise; only the x offset changes between devices.
			if (SCUtilities.IsDeviceIPad()) {
				tempElement.SetFrame(CGeometry.CRectMake(-128, -48, cellRect.size.width*3,
					cellRect.size.height*3 - 16));
			} else {
				tempElement.SetFrame(CGeometry.CRectMake(-32, -48, cellRect.size.width*3/2,
					(cellRect.size.height*3 - 16)/2));
			}

			SetTextureForElement(tempElement, inEntity, false, 1);

			tempElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
			inElement.AddChild(tempElement);

			var sideElement = SCUnityAnimationController.Instance().GetClonedRenderElement();

			// The tile frame is read back so the side strip can start at minus half the tile's
			// width, e.g. -192 for the 384 wide tablet tile.
			var frame = tempElement.GetFrame();

			// The height is set to 48 only after the container and tile frames are built, so it
			// shapes just the side strip: 48 * 3 - 16 = 128 high on a tablet, 64 otherwise, with
			// the same widths as the tile.
			cellRect.size.height = 48;

			if (SCUtilities.IsDeviceIPad()) {
				frame = CGeometry.CRectMake(-frame.size.width/2, 0, cellRect.size.width*3,
					cellRect.size.height*3 - 16);
			} else {
				frame = CGeometry.CRectMake(-frame.size.width/2, 0, cellRect.size.width*3/2,
					(cellRect.size.height*3 - 16)/2);
			}

			sideElement.SetFrame(frame);
			sideElement.SetGraphics(SCUtilities.GetStringArray("assets/images/decorative/floor/dummy_floor.png", null));
			sideElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
			tempElement.ZOrder = 0;
			tempElement.AddChild(sideElement);

			sideElement.Release();
			tempElement.Release();
			tempElement = null;
		}

		/** @fn:ConvertValue(float)
     * @scope public
     */
		public float ConvertValue(float inValue) {
			// On a tablet the value passes through unchanged; otherwise it is halved in float
			// arithmetic. So 102 becomes 51, -68 becomes -34, odd values keep a fraction (27 gives
			// 13.5) and zero stays zero.
			var cellSize = inValue;
			if (!SCUtilities.IsDeviceIPad()) {
				cellSize /= 2;
			}
			return cellSize;
		}

		/** @fn:GenerateSeedForElement(CRenderElement&, SCGameEntity*)
     * @scope public
     * @brief set initial values for seed render element.
     */
		public void GenerateSeedForElement(ref CRenderElement inElement, SCGameEntity inEntity) {
			// The container has its graphics cleared and is set to the clear color, so only its
			// child shows. The child is added in both branches, even when it carries no image.
			inElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
			inElement.SetName("ItemElement");
			inElement.ClearGraphics();
			inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			var tempElement = SCUnityAnimationController.Instance().GetClonedRenderElement();

			// When the entity has at least one image info, the child shows the image at the
			// ingredients image folder plus "/" plus the entity's ingredient image name. Both
			// container and child are then framed at 0,0 to the ingredient image size. Otherwise
			// the child is only made transparent and no frame is set here.
			if (inEntity.GetImageInfos().Count > 0) {
				var path = SCGameEntityManager.Instance.GetImagePath(
					SCGameEntityTypes.eSCGameEntityTypeIngredients);
				path = path + "/" + inEntity.GetIngredientImageName();
				tempElement.SetGraphics(SCUtilities.GetStringArray(path));
				tempElement.SetColor(SCDefaults.SC_WHITE_COLOR);
				tempElement.SetTextureAlphaLevel((TextureAlpha)inEntity.GetAlphaLevel());
				var imageSize = inEntity.GetIngredientImageSize();
				inElement.SetFrame(CGeometry.CRectMake(0, 0, imageSize.width, imageSize.height));
				tempElement.SetFrame(CGeometry.CRectMake(0, 0, imageSize.width, imageSize.height));
			} else {
				tempElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			}
			inElement.AddChild(tempElement);
			tempElement.Release();
		}

		/** @fn:ShouldCurrentObjectBeFlipped(SCGameObject, CPoint, bool)
     *  @brief sees if the wall decor or pillar item should be flipped, corrosponding to the adjacent wall
     * @scope public
     */
		public bool ShouldCurrentObjectBeFlipped(SCGameObject inGameObject, CPoint inTileCoord, bool inPreviousState) {
			// The result starts as inPreviousState and changes only when the entity is wall decor
			// or a pillar and a wall object is found next to it. If neither neighbour is a wall,
			// the previous state is returned unchanged.
			var shouldFlip = inPreviousState;
			if (GetIsEntityIsWallDecorativeOrPillar(inGameObject.GetGameEntityRef())) {
				var dims = ((SCTiledGameEntity)inGameObject.GetGameEntityRef()).GetDimension();
				// The first probe steps back along x by the entity's width: for a 1 by 2 item at
				// tile (5, 5) it reads the ground entry level of the object layer at (4, 5).
				inTileCoord.x -= dims.width;
				var placeId = SCObjectLayerManager.Instance.GetObjectIdForCoordinate(inTileCoord,
					SCGameObjectLayer.eGameObjectLayerObject, (int)SCGameObjectEntryLevel.eObjectEntryGround);
				// The as cast yields null for any object that is not an SCWallObject, so another
				// kind of object in that cell counts as no wall.
				var foundObject = Instance.GetGameObjectFromId((uint)placeId) as SCWallObject;
				if (foundObject !=
				    null) // X axis first, then check the Y axis so wall pillar should be facing the proper way
				{
					shouldFlip = foundObject.GetIsObjectFlipped();
				} else {
					// A wall found along x decides the result, and y is probed only when x finds
					// none. x is restored before y is stepped back by the height, so the same
					// item's second probe reads (5, 5 - 2) = (5, 3), not a diagonal cell.
					inTileCoord.x += dims.width;
					inTileCoord.y -= dims.height;
					var nextPlaceId = SCObjectLayerManager.Instance.GetObjectIdForCoordinate(inTileCoord,
						SCGameObjectLayer.eGameObjectLayerObject, (int)SCGameObjectEntryLevel.eObjectEntryGround);
					var foundNextObject = Instance.GetGameObjectFromId((uint)nextPlaceId) as SCWallObject;
					if (foundNextObject != null) {
						shouldFlip = foundNextObject.GetIsObjectFlipped();
					}
				}
			}

			return shouldFlip;
		}
	}
}
