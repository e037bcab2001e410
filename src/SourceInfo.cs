/*
 * Holds a list of angles together with a box index and a source index.
 */
using System.Collections.Generic;

namespace LiAr
{
	public struct SourceInfo
	{
		public List<float> list_angles;
		public int index_box;
		public int index_source;
	}
}
