/*
 * Inspector property attributes: a shared base with a data-field name and a prefix filter, and an
 * attribute naming the field that holds the atlas asset.
 */
using UnityEngine;

namespace Spine.Unity {
	public abstract class SpineAttributeBase : PropertyAttribute {
		public string dataField = string.Empty;
		public string startsWith = string.Empty;
	}

	public class SpineAtlasRegion : PropertyAttribute {
		public string atlasAssetField;
		public SpineAtlasRegion (string atlasAssetField = "") {
			this.atlasAssetField = atlasAssetField;
		}
	}
}
