/*
 * Pairs a class index string with an AssetBundle field, which stays null until something assigns
 * it.
 */
using UnityEngine;

namespace QuasaZa
{
	public class AssetBundleRef{
		public AssetBundle assetBundle = null;
        public string classIndex;
        public AssetBundleRef (string _classIndex){
            classIndex = _classIndex;
        }
    }
}
