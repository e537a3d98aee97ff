/*
 * Builds the on-screen look of a placed game entity inside a render element, branching on the
 * entity's type and, for decorations, on its subtype. Most branches follow the same sequence: load
 * a layout schema from the entity's asset folder into the element, clear the element's own
 * graphic, and give each child from the schema a full image path. Then they apply the entity's
 * alpha level and hide or prepare the children whose tags the entity lists under named output
 * places or animation places. Entities that do not use a detail schema get a single image instead.
 * Actors are built through the character loader, and some terrain animations are queued in the
 * manager's delayed-load list rather than loaded at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;


namespace StarChef
{
	public partial class SCGameObjectManager
	{
		/// <summary>
		/// Reads the entity's type, subtype, image names, alpha level, output places and animation
		/// places, and writes graphics, visibility, colour, text configs and animations into
		/// inElement and its children. Nothing is built when inElement is null. Output places map a
		/// key such as "night_mode" to a list of child tags, and each lookup by tag tolerates a
		/// missing child by skipping it.
		/// </summary>
		public void LoadDetails(Neuron.CRenderElement inElement, SCGameEntity inEntity)
		{
			// The explicit cast throws if inEntity is of an incompatible type; a null entity casts
			// to null and fails the test below.
			SCUtilityItem baseEntity = (SCUtilityItem)inEntity;
			if (inElement != null && baseEntity != null)
			{
				// Both lookups take the same type and subtype pair. assetPath is the folder that
				// schemas are loaded from, and imagePath is the folder that short image names are
				// joined onto.
				SCGameEntityTypes entityType = inEntity.GetEntityType ();
				string assetPath = SCGameEntityManager.Instance.GetAssetPath(entityType, (int)inEntity.GetEntitySubType());
				string imagePath = SCGameEntityManager.Instance.GetImagePath (entityType, (int)inEntity.GetEntitySubType ());

				// Types with no case here fall to default and leave the element untouched.
				switch(entityType)
				{
					case SCGameEntityTypes.eSCGameEntityTypeDecorative:					
					{
						// The decorative subtypes are split into groups that differ in how the
						// schema path is formed and how child image names are rewritten.
						uint entitySubType = baseEntity.GetEntitySubType();
						if(baseEntity.UsesDetailSchema())
						{
							// Image name 0 is both the schema name and, after its last underscore,
							// the source of the version suffix used below.
							string entityName = baseEntity.GetImageName(0);
							
							// Subtypes 1, 7, 34 and 35 share a schema named by the image name
							// without its trailing suffix, and they version child images against
							// that suffix.
							if(entitySubType == 1
							   || entitySubType == 7
							   || entitySubType == 34
							   || entitySubType == 35)
							{
								string schemaFilePath = String.Empty;
								string suffix = String.Empty;
								int suffixIndex = -1;
								
								// Splits at the last underscore. For "table_0003" the suffix is
								// "0003" and the schema is assetPath + "/table". With no
								// underscore, the suffix stays empty and the whole name is the
								// schema.
								suffixIndex = entityName.LastIndexOf("_", StringComparison.OrdinalIgnoreCase);
								if(suffixIndex != -1)
								{
									suffix = entityName.Substring(suffixIndex + 1, entityName.Length - (suffixIndex + 1));
									schemaFilePath = assetPath + "/" + entityName.Substring(0, suffixIndex);
								}
								else
								{
									schemaFilePath = assetPath + "/" + entityName;
								}
								
								// After the schema load, inElement's sub-elements are the schema's
								// children. Clearing the root's graphic leaves the children to
								// carry the image.
								SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, schemaFilePath, true, false);
								inElement.ClearGraphics();
								
								// Every child listed under any output key is hidden first. The key
								// checks after that add key-specific setup to the same children.
								Dictionary<string, List<int> > outputPlaces = baseEntity.GetOutputPlaces();
								foreach(KeyValuePair<string, List<int> > pair in outputPlaces)
								{
									List<int> outPuts = pair.Value;
									for(int innerIndex = 0; innerIndex < outPuts.Count; innerIndex++)
									{
										CRenderElement child = inElement.ChildWithTag(outPuts[innerIndex]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
									
									// Plate positions get one fixed plate image, replacing
									// whatever the schema gave them.
									if(pair.Key == "plate_position")
									{
										for(int innerIndex = 0; innerIndex < outPuts.Count; innerIndex++)
										{
											CRenderElement child = inElement.ChildWithTag(outPuts[innerIndex]);
											if(child != null)
											{
												child.SetGraphics(new List<string>(){"assets/images/decorative/tables/plate.png"});
											}
										}
									}
									else if(pair.Key == "note_position")
									{
										// Note children keep their schema short name but are
										// resolved against the common UI folder instead of the
										// entity's image folder.
										string notePath = "assets/images/ui_graphics/common";
										for(int innerIndex = 0; innerIndex < outPuts.Count; innerIndex++)
										{
											CRenderElement child = inElement.ChildWithTag(outPuts[innerIndex]);
											if(child != null)
											{
												List<string> graphics = child.GetGraphics();
												if(graphics.Count > 0)
												{
													// Only the first graphic is kept; any further
													// entries are dropped by the Clear.
													string short_name = graphics[0];
													short_name = notePath + "/" + short_name;
													graphics.Clear();
													graphics.Add(short_name);
													child.SetGraphics(graphics);
												}
											}
										}
									}
									else if(pair.Key == "night_mode")
									{
										// Night-mode children were already hidden by the loop
										// above, so this only hides them again.
										List<int> nightModeElements = outPuts;
										for(int innerIndex = 0; innerIndex < nightModeElements.Count; innerIndex++)
										{
											CRenderElement child = inElement.ChildWithTag(nightModeElements[innerIndex]);
											if(child != null)
											{
												child.SetIsVisible(false);
											}
										}
									}
								}
								
								// Resolves every schema child's short image name against
								// imagePath. Names for which SCUtilities.IsAssetPath is true are
								// left as they are, but they still get the alpha level.
								List<CRenderElement> subElements = inElement.GetSubElements();
								// The child count is read once before the loop starts.
								for(int index = subElements.Count, childIndex = 0; childIndex < index; childIndex++)
								{
									CRenderElement child = subElements[childIndex];
									List<string> graphics = child.GetGraphics();
									if(graphics.Count > 0)
									{
										string shortName = graphics[0];
										if(!SCUtilities.IsAssetPath(shortName))
										{
											// Takes the text between the last underscore and the
											// last dot of the child's image name as that image's
											// version.
											suffixIndex = shortName.LastIndexOf("_", StringComparison.OrdinalIgnoreCase);
											int prefixIndex = shortName.LastIndexOf(".", StringComparison.OrdinalIgnoreCase);
											if(suffixIndex != -1 && prefixIndex != -1)
											{
												// Example: with suffix "0003" and child image
												// "leg_0001.png", the underscore is at 3 and the dot
												// at 8, so shortNameSuffix is Substring(4, 4) =
												// "0001".
												string shortNameSuffix = shortName.Substring(suffixIndex + 1, prefixIndex - suffixIndex - 1);
												// A suffix that is empty or not numeric gives 0, so
												// no swap happens. That is the case when the entity
												// image name had no underscore or a non-numeric
												// tail.
												int entitySuffix;
												int.TryParse(suffix, out entitySuffix);
												// Stays -1 unless SCUtilities.IsValidNumber accepts
												// the text. In that case "0001" converts to 1.
												int shortNameVersion = -1;
												if(SCUtilities.IsValidNumber(shortNameSuffix))
												{
													shortNameVersion = Convert.ToInt32(shortNameSuffix);
												}
												
												// A swap needs all of the following: a
												// four-character version starting with a digit, an
												// entity suffix of the same length, a parsed
												// version, and an entity suffix greater than zero
												// and not below the child's version. Continuing the
												// example, 3 >= 1, so "leg_0001.png" becomes "leg_"
												// + "0003" + ".png".
												if((shortNameSuffix).Length == 4
												   && Char.IsDigit(shortNameSuffix[0])
												   && (shortNameSuffix).Length == suffix.Length
												   && shortNameVersion != -1 && entitySuffix > 0 && entitySuffix >= shortNameVersion)
												{
													string namePrefix = shortName.Substring(0, suffixIndex + 1);
													string nameSuffix = shortName.Substring(prefixIndex, shortName.Length - prefixIndex);
													shortName = namePrefix + suffix + nameSuffix;
												}
											}
											
											// Runs whether or not the version was swapped, so
											// every non-asset name ends up as imagePath + "/" +
											// name.
											shortName = imagePath + "/" + shortName;
											graphics.Clear();
											graphics.Add(shortName);
											child.SetGraphics(graphics);
										}
										
										// Applied to every child that has a graphic, including
										// those whose names were already asset paths.
										child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
									}
								}
								
								// Every child tagged by any animation place is hidden, whatever
								// its animation name.
								List<SCAnimationPlaceInfo> animationPlaces = baseEntity.GetAnimationPlaceInfos();
								for(int animIndex = 0; animIndex < animationPlaces.Count; animIndex++)
								{
									List<int> animPlaces = animationPlaces[animIndex].mTags;
									for(int innerIndex = 0; innerIndex < animPlaces.Count; innerIndex++)
									{
										CRenderElement child = inElement.ChildWithTag(animPlaces[innerIndex]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
							}
							else if(entitySubType == 8
							        || entitySubType == 18
							        || entitySubType == 29
							        || entitySubType == 10
							        || entitySubType == 19
							        || entitySubType == 11
							        || entitySubType == 22
							        || entitySubType == 38)
							{
								// This group's schema uses the full image name, with no suffix
								// split and no version swap.
								string schemaFilePath = String.Empty;
								schemaFilePath = assetPath + "/" + entityName;
								
								SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, schemaFilePath, true, false);
								inElement.ClearGraphics();

								List<CRenderElement> subElements = inElement.GetSubElements();
								for(int index = subElements.Count, childIndex = 0; childIndex < index; childIndex++)
								{
									CRenderElement child = subElements[childIndex];
									List<string> graphics = child.GetGraphics();
									if(graphics.Count > 0)
									{
										if(!SCUtilities.IsAssetPath(graphics[0]))
										{
											string shortName = graphics[0];
											// The candle glow image is always taken from the image
											// folder of decorative subtype 1, whatever this
											// entity's subtype is.
											if(graphics[0].LastIndexOf("candle_glow.png", StringComparison.OrdinalIgnoreCase) != -1)
											{
												string candleGlowPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1);
												shortName = candleGlowPath + "/" + shortName;
											}
											else
											{
												shortName = imagePath + "/" + shortName;
											}
											
											graphics.Clear();
											graphics.Add(shortName);
											child.SetGraphics(graphics);
										}
										
										child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
										// Comes after the general alpha set so that candle glow
										// ends at TextureAlphaHigh and not at the entity's level.
										if(graphics[0].LastIndexOf("candle_glow.png", StringComparison.OrdinalIgnoreCase) != -1)
										{
											child.SetTextureAlphaLevel(TextureAlpha.TextureAlphaHigh);
										}
									}
								}
								
								List<SCAnimationPlaceInfo> animationPlaces = baseEntity.GetAnimationPlaceInfos();
								for(int animIndex = 0; animIndex < animationPlaces.Count; animIndex++)
								{
									List<int> animPlaces = animationPlaces[animIndex].mTags;
									for(int innerIndex = 0; innerIndex < animPlaces.Count; innerIndex++)
									{
										CRenderElement child = inElement.ChildWithTag(animPlaces[innerIndex]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
							}
							else if(entitySubType == 13)
							{
								// Subtype 13 splits the image name like the first group but
								// rewrites only wall images. It also clears the root's colour and
								// does not hide output or animation places.
								string schemaFilePath = String.Empty;
								string suffix = String.Empty;
								int suffixIndex = -1;
								
								// Unlike the first group, this search uses the default string
								// comparison.
								suffixIndex = entityName.LastIndexOf("_");
								if(suffixIndex != -1)
								{
									suffix = entityName.Substring(suffixIndex + 1, entityName.Length - (suffixIndex + 1));
									schemaFilePath = assetPath + "/" + entityName.Substring(0, suffixIndex);
								}
								else
								{
									schemaFilePath = assetPath + "/" + entityName;
								}
								
								SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, schemaFilePath, true, false);
								inElement.ClearGraphics();
								inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
								
								List<CRenderElement> subElements = inElement.GetSubElements();
								for(int index = subElements.Count, childIndex = 0; childIndex < index; childIndex++)
								{
									CRenderElement child = subElements[childIndex];
									List<string> graphics = child.GetGraphics();
									if(graphics.Count > 0)
									{
										if(!SCUtilities.IsAssetPath(graphics[0]))
										{
											string shortName = graphics[0];
											if(graphics[0].LastIndexOf("candle_glow.png") != -1)
											{
												string candleGlowPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1);
												shortName = candleGlowPath + "/" + shortName;
											}
											else if(graphics[0].LastIndexOf("wall") != -1)
											{
												// Replaces the second-to-last underscore segment
												// with the entity suffix. With suffix "05",
												// "wall_left_02.png" splits into "wall_left" and
												// "_02.png". The prefix is cut to "wall_", giving
												// "wall_05_02.png".
												suffixIndex = shortName.LastIndexOf("_");
												int prefixIndex = shortName.LastIndexOf(".");
												if(suffixIndex != -1 && prefixIndex != -1)
												{
													string namePrefix = shortName.Substring(0, suffixIndex);
													string nameSuffix = shortName.Substring(suffixIndex, shortName.Length - suffixIndex);
													suffixIndex = namePrefix.LastIndexOf("_");
													// If the prefix has no further underscore it is kept
													// whole, so "wall" + "05" + "_02.png" gives
													// "wall05_02.png".
													if(suffixIndex != -1)
													{
														namePrefix = namePrefix.Substring(0, suffixIndex + 1);
													}
													shortName = namePrefix + suffix + nameSuffix;
												}
												
												shortName = imagePath + "/" + shortName;
											}
											else
											{
												shortName = imagePath + "/" + shortName;
											}
											
											graphics.Clear();
											graphics.Add(shortName);
											child.SetGraphics(graphics);
										}
										
										child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
										if(graphics[0].LastIndexOf("candle_glow.png") != -1)
										{
											child.SetTextureAlphaLevel(TextureAlpha.TextureAlphaHigh);
										}
									}
								}
							}
							else if(entitySubType == 9 || entitySubType == 30)
							{
								// Subtypes 9 and 30 rewrite every child name, with no asset-path
								// check. Three glow images are mapped to fixed folders first.
								string schemaFilePath = String.Empty;
								string suffix = String.Empty;
								int suffixIndex = -1;
								
								suffixIndex = entityName.LastIndexOf("_");
								if(suffixIndex != -1)
								{
									suffix = entityName.Substring(suffixIndex + 1, entityName.Length - (suffixIndex + 1));
									schemaFilePath = assetPath + "/" + entityName.Substring(0, suffixIndex);
								}
								else
								{
									schemaFilePath = assetPath + "/" + entityName;
								}
								
								SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, schemaFilePath, true, false);
								inElement.ClearGraphics();
								inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
								
								List<CRenderElement> subElements = inElement.GetSubElements();
								for(int index = subElements.Count, childIndex = 0; childIndex < index; childIndex++)
								{
									CRenderElement child = subElements[childIndex];
									List<string> graphics = child.GetGraphics();
									if(graphics.Count > 0)
									{
										string shortName = graphics[0];
										// These glow names must match exactly. Each one goes to
										// its own fixed folder and skips the suffix swap.
										if(shortName == "coin_bounce_glow.png")
										{
											shortName = "assets/images/store/" + shortName;
										}
										else if(shortName == "car_glow_night.png")
										{
											shortName = "assets/images/terrain/" + shortName;
										}
										else if(shortName == "candle_glow.png")
										{
											string candleGlowPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeDecorative, 1);
											shortName = candleGlowPath + "/" + shortName;
										}
										else
										{
											// Replaces the text between the last underscore and
											// the last dot with the entity suffix. With suffix
											// "03", "awning_01.png" becomes "awning_03.png". No
											// numeric or length checks are made here.
											suffixIndex = shortName.LastIndexOf("_", StringComparison.OrdinalIgnoreCase);
											int prefixIndex = shortName.LastIndexOf(".", StringComparison.OrdinalIgnoreCase);
											if(suffixIndex != -1 && prefixIndex != -1)
											{
												string namePrefix = shortName.Substring(0, suffixIndex + 1);
												string nameSuffix = shortName.Substring(prefixIndex, shortName.Length - prefixIndex);
												shortName = namePrefix + suffix + nameSuffix;
											}
											
											shortName = imagePath + "/" + shortName;
										}
										
										graphics.Clear();
										graphics.Add(shortName);
										child.SetGraphics(graphics);
										child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
									}
								}
							}
							else if(entitySubType == 36)
							{
								// Subtype 36 always loads the same schema, not one derived from
								// assetPath.
								SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, "terrain/pool_chair", true, false);
								inElement.ClearGraphics();
								inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
								
								// All output places are hidden. This subtype gives no key any
								// special handling.
								Dictionary<string, List<int> > outputPlaces = baseEntity.GetOutputPlaces();
								foreach(KeyValuePair<string, List<int> > pair in outputPlaces)
								{
									List<int> outPuts = pair.Value;
									for(int index = 0; index < outPuts.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(outPuts[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}

								List<CRenderElement> subElements = inElement.GetSubElements();
								for(int index = 0; index < subElements.Count; index++)
								{
									CRenderElement child = subElements[index];
									List<string> graphics = child.GetGraphics();
									if(graphics.Count > 0)
									{
										string shortName = graphics[0];
										// The schema's default image name is replaced by this
										// entity's own image name plus ".png", and then joined to
										// imagePath like the others.
										if(shortName == "pool_chair_blue.png")
										{
											shortName = entityName + ".png";
										}

										shortName = imagePath + "/" + shortName;
										graphics.Clear();
										graphics.Add(shortName);
										child.SetGraphics(graphics);
									}
									// Unlike most branches, the alpha is set on every child,
									// including those with no graphic.
									child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
								}
							}
							else if(entitySubType == 37)
							{
								// Subtype 37 uses the full image name as the schema and gives its
								// two popup keys their own callout schemas.
								string schemaFilePath = String.Empty;
								schemaFilePath = assetPath + "/" + entityName;

								SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, schemaFilePath, true, false);
								inElement.ClearGraphics();
								inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
								
								Dictionary<string, List<int> > outputPlaces = baseEntity.GetOutputPlaces();
								foreach(KeyValuePair<string, List<int> > pair in outputPlaces)
								{
									List<int> outPuts = pair.Value;
									for(int index = 0; index < outPuts.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(outPuts[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
									
									// Each popup child gets a callout schema loaded into it and is
									// left hidden with no graphic or colour of its own. Its tagged
									// text children then receive their text configs.
									if(pair.Key == "popup")
									{
										for(int index = 0; index < outPuts.Count; index++)
										{
											CRenderElement child = inElement.ChildWithTag(outPuts[index]);
											if(child != null)
											{
												SCSchemaManager.Instance.LoadSceneSchemaForElement(child, Instance.GetTileMapScene().renderScene, "terrain/recipe_request_callout", true);
												child.SetIsVisible(false);
												child.ClearGraphics();
												child.SetColor(SCDefaults.SC_CLEAR_COLOR);
												
												CTextImageElement text_element = child.ChildWithTag<CTextImageElement>(13511, true);
												SCTextConfigManager.Instance().ApplyConfigToTextElement(text_element, "pp_rcp_rq_ned");
												text_element = child.ChildWithTag<CTextImageElement>(13512, true);
												SCTextConfigManager.Instance().ApplyConfigToTextElement(text_element, "pp_rcp_rq_btn");
												text_element = child.ChildWithTag<CTextImageElement>(13351, true);
												SCTextConfigManager.Instance().ApplyConfigToTextElement(text_element, "pp_rcp_rq_hve");
												
												// The board child inside the callout is stripped of
												// graphic and colour, like the callout root.
												CRenderElement boardElement = child.ChildWithTag(11513u);
												if(boardElement != null)
												{
													boardElement.ClearGraphics();
													boardElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
												}
											}
										}
									}
									else if(pair.Key == "popup_r")
									{
										for(int index = 0; index < outPuts.Count; index++)
										{
											CRenderElement child = inElement.ChildWithTag(outPuts[index]);
											if(child != null)
											{
												// The second popup kind loads a different callout
												// schema and also a guide animation.
												SCSchemaManager.Instance.LoadSceneSchemaForElement(child, Instance.GetTileMapScene().renderScene, "terrain/pool_recipe_callout", true);
												child.SetIsVisible(false);
												child.ClearGraphics();
												child.SetColor(SCDefaults.SC_CLEAR_COLOR);
												
												SCSchemaManager.Instance.LoadGuideAnimationForElement(child, "guide/attribute_tutorial_bounce", true, null);
												// The guide animation is loaded and then paused.
												child.PauseAnimations();
												
												CRenderElement boardElement = child.ChildWithTag(11553u);
												if(boardElement != null)
												{
													boardElement.ClearGraphics();
													boardElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
												}
											}
										}
									}
								}

								List<CRenderElement> subElements = inElement.GetSubElements();
								for(int index = 0; index < subElements.Count; index++)
								{
									CRenderElement child = subElements[index];
									List<string> graphics = child.GetGraphics();
									// Every graphic entry of every child is prefixed, not just the
									// first, and with no asset-path check.
									for(int innerIndex = 0; innerIndex < graphics.Count; innerIndex++)
									{
										string shortName = graphics[innerIndex];
										shortName = imagePath + "/" + shortName;
										graphics[innerIndex] = shortName;
									}

									child.SetGraphics(graphics);
									child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
								}
							}
						}
						else if(entitySubType == 1
					 	        || entitySubType == 7
						        || entitySubType == 34
						        || entitySubType == 35)
						{
							List<string> graphics = inElement.GetGraphics();
							string short_name = imagePath + "/" + baseEntity.GetImageName(0);
							graphics.Clear();
							graphics.Add(short_name);
							inElement.SetGraphics(graphics);
						}
						
						// Runs for every decoration, schema or not, after the subtype branches.
						// This hides night-mode children a second time for groups that already
						// did.
						Dictionary<string, List<int> > outputPlaces1 = baseEntity.GetOutputPlaces();
						foreach(KeyValuePair<string, List<int> > pair in outputPlaces1)
						{
							if(pair.Key == "night_mode")
							{
								List<int> nightModeElements = pair.Value;
								for(int index = 0; index < nightModeElements.Count; index++)
								{
									CRenderElement child = inElement.ChildWithTag(nightModeElements[index]);
									if(child != null)
									{
										child.SetIsVisible(false);
									}
								}
							}
						}
					}
					break;					
					case SCGameEntityTypes.eSCGameEntityTypeStorage:
					{
						// Storage, farm items, special, appliance, store and terrain all load
						// their schema from assetPath + "/" + image name. Without a schema, each
						// sets a single image from imagePath + "/" + image name 0.
						if(baseEntity.UsesDetailSchema())
						{
							string entityName = baseEntity.GetImageName(0);
							entityName = assetPath + "/" + entityName;
							SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, entityName, true, false);
							inElement.ClearGraphics();
							
							// No asset-path check here: every first graphic gets imagePath
							// prepended.
							List<CRenderElement> subElements = inElement.GetSubElements();
							for(int index = 0; index < subElements.Count; index++)
							{
								CRenderElement child = subElements[index];
								List<string> graphics = child.GetGraphics();
								if(graphics.Count > 0)
								{
									string short_name = graphics[0];
									short_name = imagePath + "/" + short_name;
									graphics.Clear();
									graphics.Add(short_name);
									child.SetGraphics(graphics);
									child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
								}
							}
							
							Dictionary<string, List<int> > outputPlaces = baseEntity.GetOutputPlaces();
							foreach(KeyValuePair<string, List<int> > pair in outputPlaces)
							{
								// Only the "stages" children are hidden; other output keys are
								// left as the schema made them.
								if(pair.Key == "stages")
								{
									List<int> stageElements = pair.Value;
									for(int index = 0; index < stageElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(stageElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
							}
						}
						else
						{
							string short_name = baseEntity.GetImageName(0);
							short_name = imagePath + "/" + short_name;
							inElement.SetGraphics(SCUtilities.GetStringArray(short_name));
						}
					}
					break;
					case SCGameEntityTypes.eSCGameEntityTypeFarmItems:
					{
						if(baseEntity.UsesDetailSchema())
						{
							string entityName = baseEntity.GetImageName(0);
							entityName = assetPath + "/" + entityName;
							SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, entityName, true, false);
							inElement.ClearGraphics();
							
							// Farm items resolve child images the same way as storage, with no
							// output or animation places handled.
							List<CRenderElement> subElements = inElement.GetSubElements();
							for(int index = 0; index < subElements.Count; index++)
							{
								CRenderElement child = subElements[index];
								List<string> graphics = child.GetGraphics();
								if(graphics.Count > 0)
								{
									string short_name = graphics[0];
									short_name = imagePath + "/" + short_name;
									graphics.Clear();
									graphics.Add(short_name);
									child.SetGraphics(graphics);
									child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
								}
							}
						}
						else
						{
							string short_name = baseEntity.GetImageName(0);
							short_name = imagePath + "/" + short_name;
							inElement.SetGraphics(SCUtilities.GetStringArray(short_name));
						}
					}
					break;
					case SCGameEntityTypes.eSCGameEntityTypeSpecial:
					{
						if(baseEntity.UsesDetailSchema())
						{
							string entityName = baseEntity.GetImageName(0);
							entityName = assetPath + "/" + entityName;
							SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, entityName, true, false);
							inElement.ClearGraphics();
							
							List<CRenderElement> subElements = inElement.GetSubElements();
							for(int index = 0; index < subElements.Count; index++)
							{
								CRenderElement child = subElements[index];
								List<string> graphics = child.GetGraphics();
								if(graphics.Count > 0)
								{
									string shortName = graphics[0];
									if(!SCUtilities.IsAssetPath(shortName))
									{
										shortName = imagePath + "/" + shortName;
										graphics.Clear();
										graphics.Add(shortName);
										child.SetGraphics(graphics);
									}
									
									child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
								}
							}
							
							// Animation places are hidden before the output keys are processed.
							List<SCAnimationPlaceInfo> animationPlaces = baseEntity.GetAnimationPlaceInfos();
							for(int animIndex = 0; animIndex < animationPlaces.Count; animIndex++)
							{
								List<int> animPlaces = animationPlaces[animIndex].mTags;
								for(int innerIndex = 0; innerIndex < animPlaces.Count; innerIndex++)
								{
									CRenderElement child = inElement.ChildWithTag(animPlaces[innerIndex]);
									if(child != null)
									{
										child.SetIsVisible(false);
									}
								}
							}

							Dictionary<string, List<int> > outputPlaces = baseEntity.GetOutputPlaces();
							foreach(KeyValuePair<string, List<int> > pair in outputPlaces)
							{
								if(pair.Key == "night_mode")
								{
									List<int> nightModeElements = pair.Value;
									for(int index = 0; index < nightModeElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(nightModeElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "locked")
								{
									// "locked" children are the only ones shown here; every other
									// recognised key hides its children.
									List<int> lockedElements = pair.Value;
									for(int index = 0; index < lockedElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(lockedElements[index]);
										if(child != null)
										{
											child.SetIsVisible(true);
										}
									}

								}
								else if(pair.Key == "unlocked")
								{
									List<int> unlockedElements = pair.Value;
									for(int index = 0; index < unlockedElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(unlockedElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "actor")
								{
									List<int> actorElements = pair.Value;
									for(int index = 0; index < actorElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(actorElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "popup")
								{
									List<int> popUpElements = pair.Value;
									for(int index = 0; index < popUpElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(popUpElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "cust_pos" || pair.Key == "recipe_pos")
								{
									List<int> customerNameElements = pair.Value;
									for(int index = 0; index < customerNameElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(customerNameElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "icon")
								{
									List<int> serviceStatusElements = pair.Value;
									for(int index = 0; index < serviceStatusElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(serviceStatusElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);

											// Reassigns imagePath for the rest of this call.
											imagePath = "assets/images/ui_graphics/gameplay_scene";
											List<string> graphics = child.GetGraphics();
											if(graphics.Count > 0)
											{
												string shortName = graphics[0];
												// Keeps only the last path component. "a/b/icon.png"
												// gives "icon.png", and a name with no slash (index
												// -1) is kept whole.
												int index1 = shortName.LastIndexOf("/");
												shortName = shortName.Substring(index1+1, shortName.Length - (index1+1));
												shortName = imagePath + "/" + shortName;
												graphics.Clear();
												graphics.Add(shortName);
												child.SetGraphics(graphics);
											}
										}
									}
								}
							}
						}
						else
						{
							string short_name = baseEntity.GetImageName(0);
							short_name = imagePath + "/" + short_name;
							inElement.SetGraphics(SCUtilities.GetStringArray(short_name));
						}
					}
					break;
					case SCGameEntityTypes.eSCGameEntityTypeAppliance:
					{
						if(baseEntity.UsesDetailSchema())
						{
							string entityName = baseEntity.GetImageName(0);
							entityName = assetPath + "/" + entityName;
							SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, entityName, true, false);
							inElement.ClearGraphics();
							
							List<CRenderElement> subElements = inElement.GetSubElements();
							for(int index = 0; index < subElements.Count; index++)
							{
								CRenderElement child = subElements[index];
								List<string> graphics = child.GetGraphics();
								if(graphics.Count > 0)
								{
									string shortName = graphics[0];
									if(!SCUtilities.IsAssetPath(shortName))
									{
										shortName = imagePath + "/" + shortName;
										graphics.Clear();
										graphics.Add(shortName);
										child.SetGraphics(graphics);
									}

									child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
								}
							}

							List<SCAnimationPlaceInfo> animationPlaces = baseEntity.GetAnimationPlaceInfos();
							for(int animIndex = 0; animIndex < animationPlaces.Count; animIndex++)
							{
								List<int> animPlaces = animationPlaces[animIndex].mTags;
								for(int innerIndex = 0; innerIndex < animPlaces.Count; innerIndex++)
								{
									CRenderElement child = inElement.ChildWithTag(animPlaces[innerIndex]);
									if(child != null)
									{
										child.SetIsVisible(false);
									}
								}
							}

							// The folder for recipe images, from the image path of recipe subtype
							// 0, is used to repoint default recipe children.
							string recipe_spritesheet = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeRecipe, 0);
							
							Dictionary<string, List<int> > outputPlaces = baseEntity.GetOutputPlaces();
							foreach(KeyValuePair<string, List<int> > pair in outputPlaces)
							{
								if(pair.Key == "cooked_recipe")
								{
									List<int> cookedRecipeElements = pair.Value;
									for(int index = 0; index < cookedRecipeElements.Count; index++)
									{
										// Every tag lookup in this case passes false as the second
										// argument of ChildWithTag.
										CRenderElement child = inElement.ChildWithTag(cookedRecipeElements[index], false);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "default_recipe")
								{
									List<int> defaultRecipeElements = pair.Value;
									for(int index = 0; index < defaultRecipeElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(defaultRecipeElements[index], false);
										if(child == null)
										{
											continue;
										}
										// Default recipe children are shown only when they have a
										// graphic. Their image keeps its last path component but
										// moves to the recipe folder, and a child without a
										// graphic is hidden.
										child.SetIsVisible(true);
										List<string> graphics = child.GetGraphics();
										if(graphics.Count > 0)
										{
											string shortName = graphics[0];
											shortName = recipe_spritesheet + "/"  + (SCUtilities.LastPathComponent(shortName));
											graphics.Clear();
											graphics.Add(shortName);
											child.SetGraphics(graphics);
											child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
										}
										else
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "actor")
								{
									List<int> actorElements = pair.Value;
									for(int index = 0; index < actorElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(actorElements[index], false);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "chef_cook_pos" || pair.Key == "chef_cutting_pos")
								{
									List<int> chefElements = pair.Value;
									for(int index = 0; index < chefElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(chefElements[index], false);
										if(child != null)
										{
											// Chef position children are hidden and lose their
											// graphic.
											child.SetIsVisible(false);
											child.ClearGraphics();
										}
									}
								}
							}
						}
						else
						{
							string short_name = baseEntity.GetImageName(0);
							short_name = imagePath + "/" + short_name;
							inElement.SetGraphics(SCUtilities.GetStringArray(short_name));;
						}
					}
					break;
					case SCGameEntityTypes.eSCGameEntityTypeActor:
					{
						SCCharacterEntity characterEntity = (SCCharacterEntity)inEntity;
						// Actor subtypes 3 and 4 get a static image from the chefs folder under
						// the default image path, not an animated character.
						if(characterEntity.GetEntitySubType() == 4u
						   || characterEntity.GetEntitySubType() == 3u)
						{
							string short_name = characterEntity.GetImageName(0);
							short_name = SCDefaults.kSCImagePath + "/chefs/" + short_name;
							inElement.SetGraphics(SCUtilities.GetStringArray(short_name));
						}
						else
						{
							// The chosen animation name must be a key in the animation info, or
							// the dictionary indexer throws KeyNotFoundException.
							Dictionary<string, string> animationData = characterEntity.GetAnimationInfo();
							string animationName = "wait";
							if(characterEntity.GetEntitySubType() == 6u)
							{
								animationName = "stand_1";
							}
							
							if(characterEntity.GetEntitySubType() == 4u)
							{
								animationName = "idle0";
							}
							
							// Collects the info's values in enumeration order so the chosen
							// animation's value can be compared with the last one.
							List<string> keys = new List<string>();
							foreach(string s in animationData.Values)
							{
								keys.Add(s);
							}
							
							// If the chosen animation's value equals the last collected value, the
							// name switches to "walk" and that value is compared again below.
							if(animationData[animationName] == keys[keys.Count-1])
							{
								animationName = "walk";
							}
							
							if(animationData[animationName] != keys[animationData.Count-1])
							{
								string anim_name = animationData[animationName];
								// The character is loaded into inElement at index 0 using the
								// entity's alpha level. Outfits from the entity's first outfit set
								// are applied part by part, which requires at least one set. The
								// animation is then loaded and stopped at once.
								SCGameCharacterLoader.Instance.LoadCharacter(inElement, 0, anim_name, (uint)characterEntity.GetAlphaLevel(0));
								SCOutfitSetInfo outfitSet = characterEntity.GetOutfitSets()[0];
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartBag, outfitSet.mOutfits.mBag);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartBody, outfitSet.mOutfits.mBody);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartHair, outfitSet.mOutfits.mHair);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartHat, outfitSet.mOutfits.mHat);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartHead, outfitSet.mOutfits.mHead);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartShoes, outfitSet.mOutfits.mShoe);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartMisc, outfitSet.mOutfits.mShoe);
								SCGameCharacterLoader.Instance.LoadAnimationForCharacter(0, anim_name, true, null);
								SCCharacterLoader.Instance.StopAnimationForCharacter(0);
							}
						}
					}
					break;
					case SCGameEntityTypes.eSCGameEntityTypeStore:
					{
						if(baseEntity.UsesDetailSchema())
						{
							string entityName = baseEntity.GetImageName(0);
							entityName = assetPath + "/" + entityName;
							SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, entityName, true, false);
							// The store root loses both its colour and its own graphic before its
							// children are resolved.
							inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
							inElement.ClearGraphics();
							
							List<CRenderElement> subElements = inElement.GetSubElements();
							for(int index = 0; index < subElements.Count; index++)
							{
								CRenderElement child = subElements[index];
								List<string> graphics = child.GetGraphics();
								if(graphics.Count > 0)
								{
									string shortName = graphics[0];
									if(!SCUtilities.IsAssetPath(shortName))
									{
										shortName = imagePath + "/" + shortName;
										graphics.Clear();
										graphics.Add(shortName);
										child.SetGraphics(graphics);
									}
									
									child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
								}
							}
							
							List<SCAnimationPlaceInfo> animationPlaces = baseEntity.GetAnimationPlaceInfos();
							for(int animIndex = 0; animIndex < animationPlaces.Count; animIndex++)
							{
								// Only animation places marked as preloaded get their animation
								// loaded here; the others are left as the schema made them.
								if(animationPlaces[animIndex].mIsPreloaded)
								{
									string animationName = animationPlaces[animIndex].mAnimName;
									List<int> animPlaces = animationPlaces[animIndex].mTags;
									for(int innerIndex = 0; innerIndex < animPlaces.Count; innerIndex++)
									{
										CRenderElement child = inElement.ChildWithTag(animPlaces[innerIndex], false);
										if(child != null)
										{
											// Sub-elements are clipped before the animation is
											// loaded into the child.
											child.SetSubElementsClipped(true);

											string animImagePath = imagePath;
											if(animationName == "appliances/smoke_anim")
											{
												// The smoke animation's frames live in the folder of
												// appliance subtype 1.
												animImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeAppliance, 1);
											}

											// Loads the animation into the child using the chosen
											// image folder. The animation's frames then take the
											// entity's alpha level.
											SCSchemaManager.Instance.LoadAnimationForElement(child, mTilemapScene.renderScene, animationName, string.Empty, animImagePath, true, 1, null);

											List<CRenderElement> smokeSubElements = child.GetSubElements();
											for(int index = 0; index < smokeSubElements.Count; index++)
											{
												CRenderElement smoke = smokeSubElements[index];
												smoke.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
											}
											
											List<CAnimation> animations = child.Animations();
											for(int index = 0; index < animations.Count; index++)
											{
												// Each animation is advanced one frame, set to play
												// "stop" and "begin", started and unpaused, so a
												// preloaded animation is running when the method
												// returns.
												CSegmentedAnimation anim = (CSegmentedAnimation)animations[index];
												if(anim != null)
												{
													anim.UpdateToNextFrame();
													anim.PlayAnimation("stop", "begin", true);
													anim.StartNamedAniamtion();
													anim.SetIsPaused(false);
												}
											}
										}
									}
								}
							}
							
							Dictionary<string, List<int> > outputPlaces = baseEntity.GetOutputPlaces();
							foreach(KeyValuePair<string, List<int> > pair in outputPlaces)
							{
								if(pair.Key == "night_mode")
								{
									List<int> nightModeElements = pair.Value;
									for(int index = 0; index < nightModeElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(nightModeElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "de_state")
								{
									List<int> defaultElements = pair.Value;
									for(int index = 0; index < defaultElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(defaultElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "popup")
								{
									List<int> popUpElements = pair.Value;
									for(int index = 0; index < popUpElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(popUpElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "store_text")
								{
									List<int> storeText = pair.Value;
									for(int index = 0; index < storeText.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(storeText[index]);
										if(child != null)
										{
											child.SetRotationAngle(0.0f);
											// The iPad font reduction defaults to 10. Each store
											// subtype below sets its own header config, skewed
											// text guide animation and reduction.
											uint fontSizeModifier = 10;
											CTextImageElement component = child.gameObject.GetComponent<CTextImageElement>();
											if(baseEntity.GetEntitySubType() == 3)
											{
												SCTextConfigManager.Instance().ApplyConfigToTextElement(component, "chef_store_hdr");
												SCSchemaManager.Instance.LoadGuideAnimationForElement(child, "guide/skewed_text", false, null);
												fontSizeModifier = 13;
											}
											else if(baseEntity.GetEntitySubType() == 1)
											{
												SCTextConfigManager.Instance().ApplyConfigToTextElement(component, "dairy_store_hdr");
												SCSchemaManager.Instance.LoadGuideAnimationForElement(child, "guide/skewed_text", false, null);
												Neuron.CRect textFrame = child.GetFrame();
												// The dairy header's frame is moved 16 units down
												// the y axis.
												textFrame.origin.y += 16.0f;
												child.SetFrame(textFrame, false);
												fontSizeModifier = 12;
											}
											else if(baseEntity.GetEntitySubType() == 2)
											{
												SCTextConfigManager.Instance().ApplyConfigToTextElement(component, "meat_store_hdr");
												SCSchemaManager.Instance.LoadGuideAnimationForElement(child, "guide/skewed_text", false, null);
												fontSizeModifier = 22;
												if(!SCUtilities.IsDeviceIPad() && component != null)
												{
													// On devices other than iPad, the meat header is
													// reduced by 6. On iPad it is reduced by 22 below: a
													// size of 40 becomes 18, and 40 becomes 34
													// elsewhere.
													component.SetFontWithSize(component.GetFontName(), component.GetFontSize() - 6, true);
												}
											}
											else if(baseEntity.GetEntitySubType() == 4)
											{
												SCTextConfigManager.Instance().ApplyConfigToTextElement(component, "super_market_hdr");
												SCSchemaManager.Instance.LoadGuideAnimationForElement(child, "guide/skewed_text_flip", false, null);
												fontSizeModifier = 12;
											}
											
											if(SCUtilities.IsDeviceIPad() && component != null)
											{
												// Subtracts the modifier from the current font size.
												// For example, a size of 30 with the default 10
												// becomes 20.
												component.SetFontWithSize(component.GetFontName(), component.GetFontSize() - fontSizeModifier, true);
											}
										}
									}
								}
							}
							
							// For store subtype 3, every child loses its animations and is hidden.
							// Only the "de_state" children are then shown again with a changed
							// image.
							if(baseEntity.GetEntitySubType() == 3)
							{
								List<CRenderElement> subElements1 = inElement.GetSubElements();
								for(int index = 0; index < subElements1.Count; index++)
								{
									CRenderElement child = subElements1[index];
									child.RemoveAllAnimations();
									child.SetIsVisible(false);
								}

								Dictionary<string, List<int> > outputPlaces1 = baseEntity.GetOutputPlaces();
								foreach(KeyValuePair<string, List<int> > pair in outputPlaces1)
								{
									// This reverses the earlier hiding of "de_state" children, so
									// it must run after the output-place loop above.
									if(pair.Key == "de_state")
									{
										List<int> defaultElements = pair.Value;
										for(int index = 0; index < defaultElements.Count; index++)
										{
											CRenderElement child = inElement.ChildWithTag(defaultElements[index]);
											if(child != null)
											{
												List<string> graphics = child.GetGraphics();
												if(graphics.Count > 0)
												{
													string shortName = graphics[0];
													// Inserts "_d" before the extension: "sign.png"
													// becomes "sign_d.png". A name with no dot simply
													// gets "_d" on the end.
													int prefixIndex = shortName.LastIndexOf(".");
													if(prefixIndex != -1)
													{
														string namePrefix = shortName.Substring(0, prefixIndex);
														string nameSuffix = shortName.Substring(prefixIndex, shortName.Length - prefixIndex);
														shortName = namePrefix + "_d" + nameSuffix;
													}

													graphics.Clear();
													graphics.Add(shortName);
													child.SetGraphics(graphics);
													child.SetIsVisible(true);
													// The re-shown child switches to its localized
													// texture.
													child.UseLocalizedTexture(true);
												}
											}
										}
									}
								}
							}
						}
						else
						{
							string short_name = baseEntity.GetImageName(0);
							short_name = imagePath + "/" + short_name;
							inElement.SetGraphics(SCUtilities.GetStringArray(short_name));
						}
					}
					break;
					case SCGameEntityTypes.eSCGameEntityTypeTerrain:
					case SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic:
					case SCGameEntityTypes.eSCGameEntityTypeParkingLotPart:
					{				
						if(baseEntity.UsesDetailSchema())
						{
							uint subType = baseEntity.GetEntitySubType();
							string entityName = baseEntity.GetImageName(0);
							entityName = assetPath + "/" + entityName;
							SCSchemaManager.Instance.LoadSceneSchemaForElement(inElement, mTilemapScene.renderScene, entityName, true, false);
							inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
							inElement.ClearGraphics();
							
							List<CRenderElement> subElements = inElement.GetSubElements();
							for(int index = 0; index < subElements.Count; index++)
							{
								CRenderElement child = subElements[index];
								List<string> graphics = child.GetGraphics();
								// Every graphic entry is resolved, not just the first. The coin
								// glow image always goes to the store folder.
								for(int innerIndex = 0; innerIndex < graphics.Count; innerIndex++)
								{
									if(!SCUtilities.IsAssetPath(graphics[innerIndex]))
									{
										if(graphics[innerIndex] == "coin_bounce_glow.png")
										{
											graphics[innerIndex] = "assets/images/store/" + graphics[innerIndex];
										}
										else
										{
											graphics[innerIndex] = imagePath + "/" + graphics[innerIndex];
										}
									}
								}
								
								child.SetGraphics(graphics);
								child.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
							}
							
							List<SCAnimationPlaceInfo> animationPlaces = baseEntity.GetAnimationPlaceInfos();
							for(int animIndex = 0; animIndex < animationPlaces.Count; animIndex++)
							{
								if(animationPlaces[animIndex].mIsPreloaded)
								{
									string animationName = animationPlaces[animIndex].mAnimName;
									List<int> animPlaces = animationPlaces[animIndex].mTags;
									for(int innerIndex = 0; innerIndex < animPlaces.Count; innerIndex++)
									{
										CRenderElement child = inElement.ChildWithTag(animPlaces[innerIndex], false);
										if(child != null)
										{
											uint entitypsubType = baseEntity.GetEntitySubType();
											// For subtypes 19 and 5, loading is deferred. The
											// child is hidden, and a record of the child, the
											// animation name and the entity is queued in
											// mDelayedLoadElements, with the change flag set for
											// whatever processes that list.
											if(entitypsubType == 19 || entitypsubType == 5)
											{
												child.SetIsVisible(false);
												Dictionary<string, object> delayedLoad = new Dictionary<string, object>();
												delayedLoad.Add("place", child);
												delayedLoad.Add("animationName", animationName);
												delayedLoad.Add("utilityEntity", baseEntity);
												mDelayedLoadElementsChanged = true;
												mDelayedLoadElements.Add(delayedLoad);
											}
											else
											{
												// The smoke animation uses appliance subtype 1's
												// image folder, and the two origami animations use
												// the fortune hut UI folder. The reassignment is to
												// imagePath itself, so it stays for the rest of the
												// call.
												if(animationName == "appliances/smoke_anim")
												{
													imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeAppliance, 1);
												}
												else if(animationName == "ui/origami_01_idol_anim" || animationName == "ui/origami_02_idol_anim")
												{
													imagePath = "assets/images/ui_graphics/fortune_hut";
												}
												
												// Each immediately loaded animation gets the
												// entity's alpha on its frames and is started
												// unpaused, as in the store branch.
												SCSchemaManager.Instance.LoadAnimationForElement(child, mTilemapScene.renderScene, animationName, string.Empty, imagePath, true, 1, null);
												
												List<CRenderElement> subElements1 = child.GetSubElements();
												for(int index = 0; index < subElements1.Count; index++)
												{
													CRenderElement innerChild = subElements1[index];
													innerChild.SetTextureAlphaLevel((TextureAlpha)baseEntity.GetAlphaLevel(0));
												}

												List<CAnimation> animations = child.Animations();
												for(int index = 0; index < animations.Count; index++)
												{
													CSegmentedAnimation anim = (CSegmentedAnimation)animations[index];
													if(anim != null)
													{
														anim.UpdateToNextFrame();
														anim.PlayAnimation("stop", "begin", true);
														anim.StartNamedAniamtion();
														anim.SetIsPaused(false);
														if(subType == 19)
														{
															uint currentFrameRate = anim.GetFrameRate();
															int newFrameRateModifier = (int)(UnityEngine.Random.value * 100);
															uint newFrameRate = (uint) (currentFrameRate * (0.5f + (newFrameRateModifier / 100.0f)));
															anim.SetFrameRate(newFrameRate);
														}
													}
												}
											}
										}
									}
								}
							}
							
							Dictionary<string, List<int> > outputPlaces = baseEntity.GetOutputPlaces();
							foreach(KeyValuePair<string, List<int> > pair in outputPlaces)
							{
								// Every recognised output key here hides its children except
								// "board_text", which is set up for one entity ID.
								if(pair.Key == "night_mode")
								{
									List<int> nightModeElements = pair.Value;
									for(int index = 0; index < nightModeElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(nightModeElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "name_text")
								{
									List<int> nameTextElements = pair.Value;
									for(int index = 0; index < nameTextElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(nameTextElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "open_shop_r")
								{
									List<int> openShopElements1 = pair.Value;
									for(int index = 0; index < openShopElements1.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(openShopElements1[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "open_shop")
								{
									List<int> openShopElements = pair.Value;
									for(int index = 0; index < openShopElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(openShopElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "board_text")
								{
									List<int> boardTextElements = pair.Value;
									for(int index = 0; index < boardTextElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(boardTextElements[index]);
										if(child != null)
										{
											// Only entity ID 10108 keeps its board text visible.
											// It gets a catering header config, a reset rotation,
											// the skewed text guide animation and its localized
											// texture.
											if(baseEntity.GetEntityID() == 10108u)
											{
												CTextImageElement component = child.gameObject.GetComponent<CTextImageElement>();
												SCTextConfigManager.Instance().ApplyConfigToTextElement(component, "catering_terrain_hdr");
												child.SetRotationAngle(0.0f);
												SCSchemaManager.Instance.LoadGuideAnimationForElement(child, "guide/skewed_text", false, null);
												child.UseLocalizedTexture(true);
											}
											else
											{
												child.SetIsVisible(false);
											}
										}
									}
								}
								else if(pair.Key == "banner")
								{
									List<int> bannerElements = pair.Value;
									for(int index = 0; index < bannerElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(bannerElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "board")
								{
									List<int> boardElements = pair.Value;
									for(int index = 0; index < boardElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(boardElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "banner_r")
								{
									List<int> bannerAcceptedElements = pair.Value;
									for(int index = 0; index < bannerAcceptedElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(bannerAcceptedElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "board_r")
								{
									List<int> boardAcceptedElements = pair.Value;
									for(int index = 0; index < boardAcceptedElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(boardAcceptedElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
								else if(pair.Key == "spk_anms" || pair.Key == "m_nots")
								{
									// Both keys hide their children the same way.
									List<int> speakerElements = pair.Value;
									for(int index = 0; index < speakerElements.Count; index++)
									{
										CRenderElement child = inElement.ChildWithTag(speakerElements[index]);
										if(child != null)
										{
											child.SetIsVisible(false);
										}
									}
								}
							}
						}
						else
						{
							string short_name = baseEntity.GetImageName(0);
							short_name = imagePath + "/" + short_name;
							inElement.SetGraphics(SCUtilities.GetStringArray(short_name));
						}
					}
					break;
					default:
					break;
				}
			}
			else
			{
				SCCharacterEntity characterEntity = (SCCharacterEntity)inEntity;
				if(inElement != null && characterEntity != null)
				{
					SCGameEntityTypes entityType = inEntity.GetEntityType ();
					if(entityType == SCGameEntityTypes.eSCGameEntityTypeActor)
					{
						if(characterEntity.GetEntitySubType() == 4u
						   || characterEntity.GetEntitySubType() == 3u)
						{
							string short_name = characterEntity.GetImageName(0);
							short_name = SCDefaults.kSCImagePath + "/chefs/" + short_name;
							inElement.SetGraphics(SCUtilities.GetStringArray(short_name));
						}
						else
						{
							SCCharacterEntity characterOptEntity = (SCCharacterEntity)inEntity;
							Dictionary<string, string> animationData = characterOptEntity.GetAnimationInfo();
							string animationName = "wait";
							if(characterOptEntity.GetEntitySubType() == 6u)
							{
								animationName = "stand_1";
							}
							
							if(characterOptEntity.GetEntitySubType() == 4u)
							{
								animationName = "idle0";
							}
							
							List<string> keys = new List<string>();
							foreach(string s in animationData.Values)
							{
								keys.Add(s);
							}
							
							if(animationData[animationName] == keys[keys.Count-1])
							{
								animationName = "walk";
							}
							
							if(animationData[animationName] != keys[animationData.Count-1])
							{
								string anim_name = animationData[animationName];
								SCGameCharacterLoader.Instance.LoadCharacter(inElement, 0, anim_name, (uint)characterOptEntity.GetAlphaLevel(0));
								SCOutfitSetInfo outfitSet = characterOptEntity.GetOutfitSets()[0];
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartBag, outfitSet.mOutfits.mBag);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartBody, outfitSet.mOutfits.mBody);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartHair, outfitSet.mOutfits.mHair);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartHat, outfitSet.mOutfits.mHat);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartHead, outfitSet.mOutfits.mHead);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartShoes, outfitSet.mOutfits.mShoe);
								SCGameCharacterLoader.Instance.ApplyOutfitsForCharacter(0, SCGameCharacterParts.eGameCharacterPartMisc, outfitSet.mOutfits.mShoe);
								SCGameCharacterLoader.Instance.LoadAnimationForCharacter(0, anim_name, true, null);
								SCCharacterLoader.Instance.StopAnimationForCharacter(0);
							}
						}
					}
				}
			}
		}
	}
}
