namespace Vision.Forms.Wizard
{
	/// <summary>
	/// Marks the business facade that a wizard's steps and pages work with.
	/// </summary>
	public interface IBusinessFacade
	{
	}
}
