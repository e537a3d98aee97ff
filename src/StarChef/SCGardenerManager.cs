using Neuron;

namespace StarChef
{
	/// <summary>
	/// The gardeners of the farm, by index: gardener 0 stands at SC_GARDENER_DEFAULT_POS,
	/// gardener 1 at SC_GARDENER_2_DEFAULT_POS. SCBackYardManager sends them to seed, water and
	/// harvest; a paused gardener does nothing.
	/// </summary>
	public class SCGardenerManager : SCStaffManager
	{
		private static SCGardenerManager _instance;

		private bool mIsPaused;

		public static SCGardenerManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCGardenerManager();
				}
				return _instance;
			}
		}

		public void DeleteInstance()
		{
			_instance = null;
		}

		public int GetGardenersCount()
		{
			return mStaff.Count;
		}

		/// <summary>The gardener at inIndex, or 0.</summary>
		public uint GetFreeGardner(int inIndex)
		{
			return (inIndex >= 0 && inIndex < mStaff.Count) ? mStaff[inIndex] : 0;
		}

		public CPoint GetInitialPositionOfGardenerAtIndex(int inIndex)
		{
			return (inIndex == 0) ? SCDefaults.SC_GARDENER_DEFAULT_POS : SCDefaults.SC_GARDENER_2_DEFAULT_POS;
		}

		/// <summary>Spawns gardener inIndex on its position unless it is there.</summary>
		public void SpawnNewGardener(int inIndex)
		{
			if (inIndex < mStaff.Count)
			{
				return;
			}
			SCCharacterEntity entity = GetStaffEntity(0, SCCharacterRole.Gardener);
			if (entity != null)
			{
				SpawnStaff(entity, GetInitialPositionOfGardenerAtIndex(inIndex), id => new SCGardenerState(id));
				SetIsPaused(mIsPaused);
			}
		}

		public void SetIsPaused(bool inIsPaused)
		{
			mIsPaused = inIsPaused;
			foreach (uint gardenerID in mStaff)
			{
				SCGardenerState state = GetState(gardenerID) as SCGardenerState;
				if (state != null)
				{
					state.SetIsGradnerPaused(inIsPaused);
				}
			}
		}
	}
}
