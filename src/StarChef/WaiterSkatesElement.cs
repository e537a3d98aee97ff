/*
 * Holds inspector references to three skates objects and a skating boot, with no logic of its own.
 */
using UnityEngine;
using Neuron;

namespace StarChef{
	public class WaiterSkatesElement : MonoBehaviour {

		public GameObject mWaiterSkatesOne;
		public GameObject mWaiterSkatesTwo;
		public GameObject mWaiterSkatesThree;
		public GameObject mSkatingBoot;

	}

}
