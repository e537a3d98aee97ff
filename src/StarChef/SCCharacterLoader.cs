/*
 * Keeps a table of loaded characters keyed by character id, and lets callers start or stop their
 * animation and classify them. Entries are created on demand through GetLoadedCharacter with
 * inShouldCreate true. The public methods only read the table, so they do nothing for ids never
 * created. Category and role do not come from the table; they come from the game object with the
 * same id, through its entity's type and sub type.
 */
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The characters loaded into render elements, by character id (the object id of a character
	/// object, or a fixed id for the mascots of dialogs): their element, animation, looping and
	/// outfits. SCGameCharacterLoader and SCUnityCharacterLoader load and play them; this class
	/// starts and stops them and answers who they are.
	/// </summary>
	public class SCCharacterLoader
	{
		internal class SCLoadedCharacter
		{
			public CRenderElement mElement;
			public string mAnimation;
			/// <summary>
			/// New entries loop their animation unless this is set otherwise.
			/// </summary>
			public bool mIsLoop = true;
			public bool mIsPlaying;
			/// <summary>
			/// A slot for a callback at the end of an animation; nothing in this class calls it.
			/// </summary>
			public Action mAnimationEnd;
			public Dictionary<SCGameCharacterParts, int> mOutfits = new Dictionary<SCGameCharacterParts, int>();
		}

		private static SCCharacterLoader _instance;

		private Dictionary<int, SCLoadedCharacter> mCharacters = new Dictionary<int, SCLoadedCharacter>();

		public static SCCharacterLoader Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCCharacterLoader();
				}
				return _instance;
			}
		}

		public void DeleteInstance()
		{
			// This only drops the table; the render elements themselves are not destroyed here.
			// The next access to Instance builds a fresh, empty loader.
			mCharacters.Clear();
			_instance = null;
		}

		internal SCLoadedCharacter GetLoadedCharacter(int inCharacterID, bool inShouldCreate)
		{
			SCLoadedCharacter character;
			// With inShouldCreate false, an unknown id gives null. With true, an empty entry is
			// stored and returned.
			if (!mCharacters.TryGetValue(inCharacterID, out character) && inShouldCreate)
			{
				character = new SCLoadedCharacter();
				mCharacters[inCharacterID] = character;
			}
			return character;
		}

		internal void RemoveCharacter(int inCharacterID)
		{
			mCharacters.Remove(inCharacterID);
		}

		internal IEnumerable<SCLoadedCharacter> GetLoadedCharacters()
		{
			// A copy is returned, so callers may add or remove characters while iterating it.
			return new List<SCLoadedCharacter>(mCharacters.Values);
		}

		internal static SCSpineCharacterObject GetSpine(SCLoadedCharacter inCharacter)
		{
			// Searches the element's game object and its children. Returns null when there is no
			// entry, no element or no such component.
			return (inCharacter != null && inCharacter.mElement != null) ? inCharacter.mElement.gameObject.GetComponentInChildren<SCSpineCharacterObject>() : null;
		}

		public CRenderElement GetCharacterElement(int inCharacterID)
		{
			SCLoadedCharacter character = GetLoadedCharacter(inCharacterID, false);
			return (character != null) ? character.mElement : null;
		}

		public void StartAnimationForCharacter(int inCharacterID)
		{
			SCLoadedCharacter character = GetLoadedCharacter(inCharacterID, false);
			if (character != null)
			{
				// The flag is set even when no spine component is found.
				character.mIsPlaying = true;
				SCSpineCharacterObject spine = GetSpine(character);
				if (spine != null)
				{
					spine.StartAnimation();
				}
			}
		}

		public void StopAnimationForCharacter(int inCharacterID)
		{
			SCLoadedCharacter character = GetLoadedCharacter(inCharacterID, false);
			if (character != null)
			{
				character.mIsPlaying = false;
				SCSpineCharacterObject spine = GetSpine(character);
				if (spine != null)
				{
					spine.StopAnimation();
				}
			}
		}

		private static SCGameEntity GetCharacterEntity(int inCharacterID)
		{
			// The id is reinterpreted as uint, so a negative id maps to a large object id.
			SCGameObject character = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inCharacterID);
			return (character != null) ? character.GetGameEntityRef() : null;
		}

		/// <summary>Customers are men or women by their sub type; for other characters it is not known (None).</summary>
		public SCCharacterCategory GetCharacterCategory(int inCharacterID)
		{
			SCGameEntity entity = GetCharacterEntity(inCharacterID);
			if (entity == null || entity.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeCustomer)
			{
				return SCCharacterCategory.None;
			}
			switch ((SCCustomerSubTypes)entity.GetEntitySubType())
			{
				case SCCustomerSubTypes.eSCCustomerTypeFemaleWhite:
				case SCCustomerSubTypes.eSCCustomerTypeGirlWhite:
				case SCCustomerSubTypes.eSCCustomerTypeFemaleBlack:
				case SCCustomerSubTypes.eSCCustomerTypeGirlBlack:
				case SCCustomerSubTypes.eSCCustomerTypeFemaleChinees:
					return SCCharacterCategory.Female;
				case SCCustomerSubTypes.eSCCustomerTypeNone:
				case SCCustomerSubTypes.eSCCustomerTypeCount:
					return SCCharacterCategory.None;
				// Any customer sub type not listed above, including unnamed values, counts as
				// Male.
				default:
					return SCCharacterCategory.Male;
			}
		}

		/// <summary>Customers and pool party guests are customers; an actor's sub type is its role.</summary>
		public SCCharacterRole GetCharacterRole(int inCharacterID)
		{
			SCGameEntity entity = GetCharacterEntity(inCharacterID);
			if (entity == null)
			{
				return SCCharacterRole.None;
			}
			switch (entity.GetEntityType())
			{
				case SCGameEntityTypes.eSCGameEntityTypeCustomer:
				case SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest:
					return SCCharacterRole.Customer;
				case SCGameEntityTypes.eSCGameEntityTypeActor:
					// The actor's sub type number is used directly as the role, so the two
					// numberings must match.
					return (SCCharacterRole)entity.GetEntitySubType();
				default:
					return SCCharacterRole.None;
			}
		}
	}
}
