// Stand-in for Spine's SkeletonAnimation renderer: only initialSkinName and Initialize (BuyCharacterScript, RateGameScript).
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		public string initialSkinName;

		// The skin the skeleton was last built with: the one on screen.
		public string SkinName { get; private set; }

		public void Initialize(bool overwrite)
		{
			SkinName = initialSkinName;
		}
	}
}
