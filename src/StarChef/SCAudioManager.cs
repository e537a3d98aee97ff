/*
 * Plays music and sound effects through GameObjects with an AudioSource, made on demand under the
 * interface utility parent. One-shot effects share one source, while looping effects get one
 * object per file name so several can run and be stopped by name. Effect clips are cached by file
 * name once loaded, but music is loaded from Resources on every start. Play methods check the
 * device profile settings, while stop, mute and query methods do not.
 */
using UnityEngine;
using System.Collections.Generic;

namespace StarChef
{
	public class SCAudioManager
	{
		private static SCAudioManager instance;
		/// <summary>
		/// Despite the name, holds effect clips from assets/sfx keyed by file name, filled by both
		/// SFX play methods; music tracks never enter it.
		/// </summary>
		public Dictionary<string,AudioClip> mMusicPool;
		private static GameObject mMusicObjectInstance = null;
		private static GameObject mSFXObjectInstance;
		/// <summary>
		/// Entries are never removed, so a stopped looping effect keeps its object and AudioSource
		/// for reuse.
		/// </summary>
		public Dictionary<string, GameObject> mRepeatSFXPool;
		
		public static SCAudioManager Instance {
			get {
				if(instance == null)
				{
					instance = new SCAudioManager();
				}
				
				return instance;	
			}
		}
		
		public SCAudioManager()
		{
			mMusicPool = new Dictionary<string, AudioClip>();
			mRepeatSFXPool = new Dictionary<string, GameObject>();
		}
		
		~SCAudioManager()
		{
			mMusicPool.Clear();
			mRepeatSFXPool.Clear();
		}
		
		private static AudioSource GetBackgroundMusicSource()
		{
			if( mMusicObjectInstance == null )
			{							
				// Made once and reused by every music call.
				mMusicObjectInstance = getAnObject("Background Music");
			}
			
			return mMusicObjectInstance.GetComponent<AudioSource>();
		}

		/// <summary>
		/// Each call makes a new object; callers must keep the result, since nothing else tracks
		/// it.
		/// </summary>
		private static GameObject getAnObject(string inName){
			GameObject aSFXObj = new GameObject(inName);
			GameObject parentObj = InterfaceUtility.GetInterfaceUtilityParent();
			aSFXObj.transform.parent = parentObj.transform;
			aSFXObj.AddComponent<AudioSource>();
			return aSFXObj;
		}
		
		private static AudioSource GetSFXMusicSource()
		{
			if(mSFXObjectInstance == null)
			{
				mSFXObjectInstance = getAnObject("SFX Manager");
			}
			
			return mSFXObjectInstance.GetComponent<AudioSource>();
		}
		
		public static void SC_PLAY_SFX( string inFile )
		{
			if(SCDeviceProfileManager.Instance.GetCanPlaySound())
			{
				AudioClip music = null;
				
				if(Instance.mMusicPool.ContainsKey(inFile))
				{
					music = Instance.mMusicPool[inFile];
				}
				else
				{
					// A failed load is not cached, so it is retried on the next call and nothing
					// plays.
					music = Resources.Load("assets/sfx/"+inFile, typeof(AudioClip)) as AudioClip;
					
					if( music != null )
					{
						Instance.mMusicPool.Add(inFile,music);
					}
				}
				
				if( music != null )
				{
					// Giving the shared source a new clip cuts off any one-shot effect still
					// playing.
					GetSFXMusicSource().clip = music;
					GetSFXMusicSource().loop = false;
					GetSFXMusicSource().Play();
				}
			}
		}
		
		public static void SC_PLAY_SFX_REPEAT( string inFile )
		{
			if(SCDeviceProfileManager.Instance.GetCanPlaySound())
			{
				if(!Instance.mRepeatSFXPool.ContainsKey(inFile))
				{
					// The pool entry is added before the clip loads, so a name with no clip still
					// gets a silent entry.
					Instance.mRepeatSFXPool.Add(inFile,getAnObject("inFile"));
				}

				AudioClip music = null;
				
				if(Instance.mMusicPool.ContainsKey(inFile))
				{
					music = Instance.mMusicPool[inFile];
				}
				else
				{
					music = Resources.Load("assets/sfx/"+inFile, typeof(AudioClip)) as AudioClip;
					
					if( music != null )
					{
						Instance.mMusicPool.Add(inFile,music);
					}
				}
				
				if( music != null )
				{
					Instance.mRepeatSFXPool[inFile].GetComponent<AudioSource>().clip = music;
					Instance.mRepeatSFXPool[inFile].GetComponent<AudioSource>().loop = true;
					// Calling again for a name already looping restarts it from the beginning.
					Instance.mRepeatSFXPool[inFile].GetComponent<AudioSource>().Play();
				}
			}
		}
		
		public static void SC_PLAY_MUSIC( string inFile )
		{
			if(SCDeviceProfileManager.Instance.GetCanPlayMusic())
			{
				// While music plays the call is ignored, so changing tracks needs SC_STOP_MUSIC
				// first.
				if(!GetBackgroundMusicSource().isPlaying)
				{
					GetBackgroundMusicSource().clip = Resources.Load( "assets/music/"+inFile ,typeof(AudioClip)) as AudioClip; 
					GetBackgroundMusicSource().loop = true;
					GetBackgroundMusicSource().Play();
				}
			}
		}
		
		/// <summary>
		/// With loop false the track ends by itself, and the next call can start another without
		/// stopping.
		/// </summary>
		public static void SC_PLAY_MUSIC( string inFile,bool loop )
		{
			if(SCDeviceProfileManager.Instance.GetCanPlayMusic())
			{
				if(!GetBackgroundMusicSource().isPlaying)
				{
					GetBackgroundMusicSource().clip = Resources.Load( "assets/music/"+inFile ,typeof(AudioClip)) as AudioClip; 
					GetBackgroundMusicSource().loop = loop;
					GetBackgroundMusicSource().Play();	
				}
			}
		}
		
		public static void SC_STOP_MUSIC()
		{
			if(GetBackgroundMusicSource().isPlaying)
			{	
				GetBackgroundMusicSource().Stop();	
				// The clip is unloaded only when stopped while playing; a track that ended on its
				// own stays loaded.
				Resources.UnloadAsset( GetBackgroundMusicSource().clip );
			}
		}
		
		public static void SC_STOP_SFX_REPEAT( string inFile )
		{
			if(Instance.mRepeatSFXPool.ContainsKey(inFile))
			{
				Instance.mRepeatSFXPool[inFile].GetComponent<AudioSource>().Stop();
			}
		}
		
		public static void MuteAllSounds(){
			// Only looping effects stop; music and the shared one-shot source keep playing.
			foreach(KeyValuePair<string, GameObject> item in Instance.mRepeatSFXPool){
				item.Value.GetComponent<AudioSource>().Stop();
			}
		}
		
		public static void UnMuteAllSounds(){
			foreach(KeyValuePair<string, GameObject> item in Instance.mRepeatSFXPool){
				// Every pooled source restarts, including ones stopped earlier by
				// SC_STOP_SFX_REPEAT.
				item.Value.GetComponent<AudioSource>().Play();
			}
		}

		public static bool SC_IS_SFX_PLAYING( string inFile )
		{
			// Names never started return false.
			bool isPlaying = false;
			if(Instance.mRepeatSFXPool.ContainsKey(inFile))
			{
				isPlaying = Instance.mRepeatSFXPool[inFile].GetComponent<AudioSource>().isPlaying;
			}
			return isPlaying;
		}

		public const string kTapButtonSFX = "tap";
		public const string kItemCollectionSFX = "sfx_item_collection";
	}
}
