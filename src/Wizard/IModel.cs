namespace Vision.Forms.Wizard
{
	/// <summary>
	/// Marks the model that a wizard's steps and pages fill in.
	/// </summary>
	public interface IModel
	{
	}
}
