using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The cars that drive by outside the restaurant. They drive the paths of the outside traffic
	/// region of the traffic_details bundle; a car that reaches the end of its path leaves the map
	/// and, every kSpawnInterval seconds, a new one starts while fewer than kMaxVehicles drive.
	/// </summary>
	public class SCTrafficManager
	{
		private const uint kOutsideTrafficRegionID = 1;
		private const int kMaxVehicles = 3;
		private const float kSpawnInterval = 4.0f;
		private const float kVehicleSpeed = 120.0f;

		private static SCTrafficManager _instance;

		private List<SCVehicle> mVehicles = new List<SCVehicle>();
		private float mSpawnAccum;

		public static SCTrafficManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCTrafficManager();
				}
				return _instance;
			}
		}

		public void DeleteInstance()
		{
			mVehicles.Clear();
			_instance = null;
		}

		/// <summary>
		/// The tiles a vehicle passes: the path's points joined by every tile between them, first
		/// along x, then along y.
		/// </summary>
		public List<CPoint> GetActualPathToTravel(List<CPoint> inPath)
		{
			List<CPoint> result = new List<CPoint>();
			for (int i = 0; i < inPath.Count; i++)
			{
				if (i == 0)
				{
					result.Add(inPath[0]);
					continue;
				}
				CPoint from = result[result.Count - 1];
				CPoint to = inPath[i];
				int x = (int)from.x;
				int y = (int)from.y;
				while (x != (int)to.x)
				{
					x += (x < (int)to.x) ? 1 : -1;
					result.Add(CGeometry.CPointMake(x, y));
				}
				while (y != (int)to.y)
				{
					y += (y < (int)to.y) ? 1 : -1;
					result.Add(CGeometry.CPointMake(x, y));
				}
			}
			return result;
		}

		/// <summary>Starts the outside traffic; inIsInstant places every car at once.</summary>
		public void PopulateOutsideTraffic(bool inIsInstant)
		{
			int count = inIsInstant ? kMaxVehicles : 1;
			for (int i = 0; i < count && mVehicles.Count < kMaxVehicles; i++)
			{
				SpawnVehicle();
			}
		}

		private void SpawnVehicle()
		{
			SCTrafficRegion region = SCTrafficDetailsConfigManager.Instance.GetTrafficRegionDetails(kOutsideTrafficRegionID);
			List<SCGameEntity> entities = new List<SCGameEntity>(SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic).Values);
			if (region == null || region.mRegionPaths.Count == 0 || entities.Count == 0)
			{
				return;
			}
			List<CPoint> path = GetActualPathToTravel(region.mRegionPaths[UnityEngine.Random.Range(0, region.mRegionPaths.Count)]);
			SCGameEntity entity = entities[UnityEngine.Random.Range(0, entities.Count)];
			SCVehicle vehicle = SCGameObjectManager.Instance.GetNewTiledGameObject(path[0], entity.GetEntityType(), entity.GetEntityID(), 0, SCGameObjectStates.eSCGameObjectStateZero, false) as SCVehicle;
			if (vehicle != null)
			{
				vehicle.SetPath(path);
				vehicle.SetSpeed(kVehicleSpeed);
				vehicle.SetFollowPathOn();
				mVehicles.Add(vehicle);
			}
		}

		public void UpdateTraffic(float inDelta)
		{
			for (int i = mVehicles.Count - 1; i >= 0; i--)
			{
				SCVehicle vehicle = mVehicles[i];
				if (!vehicle.IsFollowPathOn() && !vehicle.IsParkOn())
				{
					mVehicles.RemoveAt(i);
					SCGameObjectManager.Instance.RemoveGameObject(vehicle);
				}
			}
			mSpawnAccum += inDelta;
			if (mSpawnAccum >= kSpawnInterval)
			{
				mSpawnAccum = 0;
				if (mVehicles.Count < kMaxVehicles)
				{
					SpawnVehicle();
				}
			}
		}
	}
}
