/*
 * Runs a two-step order wizard built from a controller, a model, a facade, step controllers and
 * pages. OrderWizardController owns one OrderModel and one OrderFacade, which both steps and both
 * pages share. It starts at the product page; ProductStep points on to the quantity page, and
 * QuantityStep returns no next view. Pages copy the model into their text boxes in OnLoadPage and
 * back in SetResponseToModel, and validate their own input, while QuantityStep checks the quantity
 * against the facade's stock. OnFinish reports packing progress item by item and then adds a
 * summary message.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Vision.Forms.Wizard;
using Vision.Forms.Wizard.Controller;
using Vision.Forms.Wizard.View;

namespace Vision.Forms.Example
{
	public partial class MainForm
	{
		private void ShowWizard(object sender, EventArgs e)
		{
			OrderWizardController oController = new OrderWizardController();
			DialogResult eResult = new HelpFormWizard(oController).ShowDialog(this);
			// The model is read whatever the result, so after a cancel it shows what the pages had
			// written so far, or the defaults of 1 and an empty product.
			this.ShowResult("The wizard returned " + eResult + ": " + oController.Order.Quantity + " x " + oController.Order.Product);
		}
	}

	/// <summary>
	/// The model the wizard fills in.
	/// </summary>
	public class OrderModel : IModel
	{
		public string Product = string.Empty;
		/// <summary>
		/// Starts at 1, which is what the quantity page shows when it first loads.
		/// </summary>
		public int Quantity = 1;
	}

	/// <summary>
	/// The business facade: the stock the order is checked against.
	/// </summary>
	public class OrderFacade : IBusinessFacade
	{
		/// <summary>
		/// A fixed stock of 10: a quantity of 10 passes the finish check and 11 fails it.
		/// </summary>
		public int Stock = 10;
	}

	public class OrderWizardController : WizardControllerComplex<HelpFormWizard>
	{
		public readonly OrderModel Order = new OrderModel();
		/// <summary>
		/// Public so that ProductStep can return it as the next view.
		/// </summary>
		public readonly QuantityPage QuantityPage;
		private readonly ProductPage m_oProductPage;

		public OrderWizardController()
		{
			OrderFacade oFacade = new OrderFacade();
			UseFinishViewer = true;
			UseSummaryPage = true;
			// Both steps and both pages get the same Order and oFacade instances, so a value one
			// page writes is what the next step reads.
			m_oProductPage = new ProductPage(new ProductStep(this, Order, oFacade), Order, oFacade);
			QuantityPage = new QuantityPage(new QuantityStep(this, Order, oFacade), Order, oFacade);
		}

		public override IWizardStepView GetFirstStepView()
		{
			return m_oProductPage;
		}

		/// <summary>
		/// Runs in the background while the finish viewer shows its progress.
		/// </summary>
		public override void OnFinish()
		{
			for (int i = 1; i <= Order.Quantity; i++)
			{
				// Integer percent of items packed: with a quantity of 3, the reports are 1*100/3 =
				// 33, then 66, then 100.
				ReportProgress(i * 100 / Order.Quantity, "Packing " + Order.Product, "Item " + i + " of " + Order.Quantity);
				Thread.Sleep(300);
			}
			AddSummaryMessage("Ordered " + Order.Quantity + " x " + Order.Product, MessageBoxIcon.Information);
		}
	}

	public class ProductStep : WizardStepControllerAdapter<OrderWizardController, OrderModel, OrderFacade>, IWizardStepController<OrderModel, OrderFacade>
	{
		public ProductStep(OrderWizardController oController, OrderModel oModel, OrderFacade oFacade)
			: base(oController, oModel, oFacade)
		{
		}

		public override IWizardStepView GetNextStepView()
		{
			// The next view is the controller's own QuantityPage field, so every pass reaches the
			// same page instance.
			return WizardController.QuantityPage;
		}
	}

	public class QuantityStep : WizardStepControllerAdapter<OrderWizardController, OrderModel, OrderFacade>, IWizardStepController<OrderModel, OrderFacade>
	{
		public QuantityStep(OrderWizardController oController, OrderModel oModel, OrderFacade oFacade)
			: base(oController, oModel, oFacade)
		{
		}

		public override IWizardStepView GetNextStepView()
		{
			return null;
		}

		public override bool ValidateFinish(out string reason)
		{
			// Reads Model.Quantity rather than the text box, so it sees the value the page last
			// wrote to the model.
			reason = Model.Quantity > BusinessFacade.Stock ? "Only " + BusinessFacade.Stock + " are in stock" : string.Empty;
			// An empty reason means the check passed.
			return reason == string.Empty;
		}
	}

	public class ProductPage : CtrlWizardPageComplexAdapter<OrderModel, OrderFacade>, IWizardStepViewComplex<OrderModel, OrderFacade>
	{
		private TextBox txtProduct = new TextBox();

		public ProductPage(IWizardStepController<OrderModel, OrderFacade> oStep, OrderModel oModel, OrderFacade oFacade)
			: base(oStep, oModel, oFacade)
		{
			Title = "Which product do you order?";
			EnabledCancel = true;
			txtProduct.SetBounds(20, 20, 250, 24);
			pnlPageContents.Controls.Add(txtProduct);
		}

		public void OnLoadPage()
		{
			txtProduct.Text = Model.Product;
		}

		public void SetResponseToModel()
		{
			// Trimmed, so surrounding spaces are never stored in the model.
			Model.Product = txtProduct.Text.Trim();
		}

		public override bool ValidateNext(out string reason)
		{
			// Text made only of whitespace counts as empty.
			reason = txtProduct.Text.Trim() == string.Empty ? "Enter a product" : string.Empty;
			return reason == string.Empty;
		}
	}

	public class QuantityPage : CtrlWizardPageComplexAdapter<OrderModel, OrderFacade>, IWizardStepViewComplex<OrderModel, OrderFacade>
	{
		private TextBox txtQuantity = new TextBox();

		public QuantityPage(IWizardStepController<OrderModel, OrderFacade> oStep, OrderModel oModel, OrderFacade oFacade)
			: base(oStep, oModel, oFacade)
		{
			Title = "How many?";
			EnabledCancel = true;
			// Next is hidden and Finish enabled, which makes this the last page.
			VisibledNext = false;
			EnabledFinish = true;
			PanelMoreInfo.Text = "The stock holds " + oFacade.Stock + " items.";
			txtQuantity.SetBounds(20, 20, 80, 24);
			pnlPageContents.Controls.Add(txtQuantity);
		}

		public void OnLoadPage()
		{
			txtQuantity.Text = Model.Quantity.ToString();
		}

		public void SetResponseToModel()
		{
			Model.Quantity = int.Parse(txtQuantity.Text);
		}

		public override bool ValidateFinish(out string reason)
		{
			int iQuantity;
			// Only text that int.TryParse reads as a number above zero passes, e.g. "3"; "0", "-2"
			// or "three" give the reason "Enter a quantity".
			reason = int.TryParse(txtQuantity.Text, out iQuantity) && iQuantity > 0 ? string.Empty : "Enter a quantity";
			return reason == string.Empty;
		}
	}
}
