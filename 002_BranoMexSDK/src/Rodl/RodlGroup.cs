/*
 * A group is a plain named entity that adds nothing to RodlEntity.
 */
namespace BranoMex.SDK.Rodl
{
	public class RodlGroup : RodlEntity
	{
		public RodlGroup()
			: base()
		{
		}
	}
}
