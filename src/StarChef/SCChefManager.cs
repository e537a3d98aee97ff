/*
 * Keeps one shared object that spawns chef characters at cooking appliances and records their
 * object IDs. SpawnNewChefForAppliance resolves the chef entity and builds its sprite element
 * under the map's "Objects" layer. It adds a hidden red base child and an animation child, then
 * registers a character object. It gives that object a random outfit and an idle expression, and a
 * state machine that ties the chef to the appliance. GetChefStartWalkPosition supplies the
 * starting tile.
 */
namespace StarChef
{
    public class SCChefManager
    {
        /// <summary>
        /// Object IDs of the spawned chefs, in spawn order; entries are only ever added.
        /// </summary>
        protected System.Collections.Generic.List<uint> mChefs;

        #region Constructor/Destructor

        public SCChefManager()
        {
            mChefs = new System.Collections.Generic.List<uint>();
        }

        #endregion

        #region Singleton Code
        /// <summary>
        /// Created once when the class is first used; Instance always returns this same object.
        /// </summary>
        private static readonly SCChefManager instance = new SCChefManager();
        ~SCChefManager() 
        {
        }

        public static SCChefManager Instance 
        {
            get 
            {
                return instance;
            }
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// inObject must be a cooking station whose entity reference is a utility item, or the
        /// casts below throw InvalidCastException; an unknown chef ID does nothing.
        /// </summary>
        public void SpawnNewChefForAppliance(System.Int32 inChefEnityID, SCGameObject inObject)
        {
            SCTileMapScene _TileMapScene	= SCGameObjectManager.Instance.GetTileMapScene();
            Neuron.CTileMap	_TileMap		= _TileMapScene.GetTileMapInfo();
            // A negative ID wraps to a large unsigned value here rather than failing.
            SCGameEntity _ChefGameEntity	= SCGameEntityManager.Instance.GetGameEntity((uint)inChefEnityID);
            if(_ChefGameEntity != null)
            {
                SCCharacterEntity _ChefEntity	= (SCCharacterEntity)_ChefGameEntity;
                // Element
                Neuron.CRenderElement _Element			= Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement();
                _Element.SetName("chefElement");
                Neuron.CPoint		_ObjectPos			= inObject.GetTilePosition();
                SCUtilityItem		_Utility			= (SCUtilityItem)inObject.GetGameEntityRef();
                Neuron.CPoint		_ItemOffset		= _Utility.GetCharacterPositionOffset();
                _ObjectPos.x							+= _ItemOffset.x;
                _ObjectPos.y							+= _ItemOffset.y;
                Neuron.CPoint		_WaiterStartPos		= GetChefStartWalkPosition(_ChefEntity);
                Neuron.CSize		_ImageSize			= _ChefEntity.GetImageSize(0);
                Neuron.CPoint		_DrawOffset			= _ChefEntity.GetDrawOffset(0);
                Neuron.CRenderElement _ClientElements	= _TileMap.GetTileMapLayerRenderElement("Objects");
                Neuron.CPoint		_Pos				= _TileMap.PositionForTileCoord(_WaiterStartPos);
                // Subtracting the draw offset puts the sprite's anchor on the tile point, e.g.
                // tile point (100,50) with offset (20,40) gives origin (80,10).
                _Element.SetFrame(Neuron.CGeometry.CRectMake(_Pos.x - _DrawOffset.x, _Pos.y - _DrawOffset.y, _ImageSize.width, _ImageSize.height));
                // Tiles with a larger x+y get a higher z-order, e.g. tile (6,3) gives 9.
                _Element.SetZOrder((int)(_WaiterStartPos.x + _WaiterStartPos.y));
                _Element.SetScaleValue(Neuron.CGeometry.CPointMake(1.0f * SCDefaults.kTileMapTileScale, 1.0f * SCDefaults.kTileMapTileScale));
                _Element.SetColor(SCDefaults.SC_CLEAR_COLOR);
                _Element.SortingLayer = "Objects";
                _ClientElements.AddChild(_Element);
                
                SCCharacterObject _Chef = new SCCharacterObject(_ChefEntity.GetEntityType(), _ChefEntity.GetEntityID(), _Element);
                // The chef is registered before its local reference is released at the end.
                SCGameObjectManager.Instance.RegisterGameObject(_Chef, 0);
                
                // Red Color Element
                Neuron.CRenderElement _ClippingElement	= Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement();
                Neuron.CSize		_TileImageSize		= _TileMap.GetSizeForTileSize(_ChefEntity.GetDimension());
                Neuron.CPoint		_ClipElementOffset	= _ChefEntity.GetDrawOffset(0);
                // Centres the base on the footprint, e.g. draw offset (20,40) with footprint 64x32
                // gives (-12,24), and the frame below is 64x16.
                _ClipElementOffset.x					= _DrawOffset.x - _TileImageSize.width / 2.0f;
                _ClipElementOffset.y					= _DrawOffset.y - _TileImageSize.height / 2.0f;
                _ClippingElement.SetFrame(Neuron.CGeometry.CRectMake(_ClipElementOffset.x, _ClipElementOffset.y, _TileImageSize.width, _TileImageSize.height / 2.0f));
                _ClippingElement.SetTag(SCDefaults.SC_OBJECT_BASE_ELE_TAG);
                _Element.AddChild(_ClippingElement);
                // The base sits behind the sprite, red and hidden.
                _ClippingElement.SendToBack();
                _ClippingElement.SetColor(SCDefaults.SC_RED_COLOR);
                _ClippingElement.SetIsVisible(false);
                _ClippingElement.Release();
                
                // Item Element
                Neuron.CRenderElement _ItemElement	= Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement();
                _ItemElement.SetName("animationElement");
                _ItemElement.SetFrame(Neuron.CGeometry.CRectMake(0.0f, 0.0f, _ImageSize.width, _ImageSize.height));
                _ItemElement.SetTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG);
                _Element.AddChild(_ItemElement);
                _ItemElement.Release();
                
                System.Collections.Generic.List<SCOutfitSetInfo> _OutfitSets	= _ChefEntity.GetOutfitSets();
                // The integer overload excludes the upper bound, so the result is 0 to Count-1;
                // with no outfit sets it returns 0.
                System.Int32 _OutfitSetID										= UnityEngine.Random.Range(0, _OutfitSets.Count);
                _Chef.SetOutfitSetID(_OutfitSetID);
                _Chef.SetTilePosition(_WaiterStartPos);
                _Chef.InitializeCharacterWithExpression("idle0");
                SCCharacterLoader.Instance.StartAnimationForCharacter((int)_Chef.GetObjectID());
                
                // State
                SCStateMachine _ChefStateMachine	= new SCStateMachine();
                // Links the chef's object ID to the appliance's object ID.
                SCState _ChefState					= new SCChefState(_Chef.GetObjectID(), inObject.GetObjectID());
                _ChefStateMachine.SetCurrentState(_ChefState);
                _Chef.SetStateMachine(_ChefStateMachine);
                mChefs.Add(_Chef.GetObjectID());
                ((SCCookingStationObject)inObject).SetAssociatedChef(_Chef);
                
                // Runs only after every child and property is set, so the refresh covers the
                // complete element.
                Neuron.CRenderElement.UpdateElement(_Element);
                _Element.Release();
                _Chef.Release();
            }
        }

        // Chef's Specfic
        public Neuron.CPoint GetChefStartWalkPosition(SCCharacterEntity inChef)
        {
            // Only the first associated item is checked; with none, the default position is used.
            Neuron.CPoint	_ChefWalkPos = SCDefaults.SC_WAITER_DEFAULT_POS;
            if(inChef.GetAssociatedItems().Count > 0)
            {
                if(inChef.GetAssociatedItems()[0].mItemID == 1021)
                {
                    _ChefWalkPos	= SCDefaults.SC_GARDEN_DISHES_POSITION;
                }
            }
            // Shifts the start tile, e.g. (10,10) becomes (11,6).
            _ChefWalkPos.x	+= 1.0f;
            _ChefWalkPos.y	-= 4.0f;
            return _ChefWalkPos;
        }

        #endregion
    }
}
