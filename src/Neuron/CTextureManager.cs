using System.Collections.Generic;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// Shares loaded textures and sprites by name, with a use count per name: Retain adds a
	/// use, Release drops one, and UnloadUnusedTextures forgets those no longer used. Textures
	/// come from the player's resources, by path without extension.
	/// </summary>
	public class CTextureManager
	{
		private static CTextureManager _instance = null;

		private Dictionary<string, Texture2D> mTextures = new Dictionary<string, Texture2D>();
		private Dictionary<string, Sprite> mSprites = new Dictionary<string, Sprite>();
		private Dictionary<string, string> mFullSpritePaths = new Dictionary<string, string>();
		private Dictionary<string, int> mUseCounts = new Dictionary<string, int>();

		public static CTextureManager Instance()
		{
			if (_instance == null)
			{
				_instance = new CTextureManager();
			}
			return _instance;
		}

		public Texture2D LoadTextureWithFile(string inFile, TextureAlpha inAlpha = TextureAlpha.TextureAlphaHigh)
		{
			if (string.IsNullOrEmpty(inFile))
			{
				return null;
			}
			Texture2D texture;
			if (!mTextures.TryGetValue(inFile, out texture))
			{
				texture = Resources.Load<Texture2D>(CUtilities.StringByDeletingPathExtenstion(inFile));
				if (texture == null)
				{
					return null;
				}
				texture.name = inFile;
				mTextures[inFile] = texture;
			}
			Retain(inFile);
			return texture;
		}

		/// <summary>
		/// Shares a texture made elsewhere under its name.
		/// </summary>
		public void AddTexture(Texture2D inTexture)
		{
			if (inTexture != null && !string.IsNullOrEmpty(inTexture.name))
			{
				mTextures[inTexture.name] = inTexture;
				Retain(inTexture.name);
			}
		}

		public Texture2D LoadTextureWithFile(string inFile, ref List<Material> ioMaterials, TextureAlpha inAlpha)
		{
			return LoadTextureWithFile(inFile, inAlpha);
		}

		public Texture2D LoadTextureWithFile(string inFile, ref List<Material> ioMaterials, string inCharacterId, TextureAlpha inAlpha)
		{
			return LoadTextureWithFile(inFile, inAlpha);
		}

		public void AddSprite(Sprite inSprite)
		{
			AddSprite(inSprite, inSprite.name);
		}

		public void AddSprite(Sprite inSprite, string inFullPath)
		{
			if (inSprite != null && !string.IsNullOrEmpty(inFullPath))
			{
				mSprites[inFullPath] = inSprite;
			}
		}

		/// <summary>
		/// Lets the sprite named inName also be found under inFullPath.
		/// </summary>
		public void addFullSpritePath(string inName, string inFullPath)
		{
			mFullSpritePaths[inFullPath] = inName;
		}

		public Sprite GetSpriteByName(string inName)
		{
			Sprite sprite;
			string name;
			if (inName == null)
			{
				return null;
			}
			if (mSprites.TryGetValue(inName, out sprite))
			{
				return sprite;
			}
			return mFullSpritePaths.TryGetValue(inName, out name) && mSprites.TryGetValue(name, out sprite) ? sprite : null;
		}

		public void Retain(string inName)
		{
			if (inName != null)
			{
				int count;
				mUseCounts.TryGetValue(inName, out count);
				mUseCounts[inName] = count + 1;
			}
		}

		public void Release(string inName)
		{
			int count;
			if (inName != null && mUseCounts.TryGetValue(inName, out count))
			{
				mUseCounts[inName] = count - 1;
			}
		}

		public void UnloadSpriteByName(string inName)
		{
			mSprites.Remove(inName);
			mUseCounts.Remove(inName);
		}

		/// <summary>
		/// Forgets the texture; unless inForce is set, only when nothing uses it.
		/// </summary>
		public void UnloadTextureWithFileName(string inName, bool inForce)
		{
			int count;
			mUseCounts.TryGetValue(inName, out count);
			if (inForce || count <= 0)
			{
				mTextures.Remove(inName);
				mUseCounts.Remove(inName);
			}
		}

		public void UnloadUnusedTextures()
		{
			List<string> unused = new List<string>();
			foreach (KeyValuePair<string, int> pair in mUseCounts)
			{
				if (pair.Value <= 0)
				{
					unused.Add(pair.Key);
				}
			}
			for (int i = 0; i < unused.Count; i++)
			{
				mTextures.Remove(unused[i]);
				mSprites.Remove(unused[i]);
				mUseCounts.Remove(unused[i]);
			}
		}
	}
}
