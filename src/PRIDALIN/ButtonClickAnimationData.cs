/*
 * Pairs a MonoBehaviour with the name of a method to call on it.
 */
using UnityEngine;

namespace PRIDALIN
{
	public struct ButtonClickAnimationData
	{
		public MonoBehaviour Caller;
		public string MethodToCall;

		public ButtonClickAnimationData( MonoBehaviour caller, string methodToCall )
		{
			Caller = caller;
			MethodToCall = methodToCall;
		}
	}
}
