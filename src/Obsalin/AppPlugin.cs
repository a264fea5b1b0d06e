/*
 * Wraps one Account as an IPlugin2, building a working form and a template form that receives it;
 * Start, Stop and ResetCount forward to the working form.
 */
using System.Windows.Forms;

namespace Obsalin
{
	public class AppPlugin : IPlugin2
	{
		public readonly Account Account;

		public readonly FrmVelvaTo FrmPlugin;

		public readonly FrmTemplate FrmTemplate;

		public AppPlugin(Account account, object frmMenu)
		{
			Account = account;
			FrmPlugin = new FrmVelvaTo(account, (dynamic)frmMenu);
			FrmTemplate = new FrmTemplate(account, (dynamic)frmMenu, FrmPlugin);
		}

		public string Name()
		{
			// The separator between code and id comes from Module1.SERT.
			return Account.Code + Module1.SERT("ꞡ", 2020190092) + Account.Id;
		}

		public FrmTemplate PluginForm()
		{
			return FrmTemplate;
		}

		public async System.Threading.Tasks.Task Start()
		{
			FrmPlugin.Start();
		}

		public void Stop()
		{
			FrmPlugin.Close();
		}

		public void ResetCount()
		{
			FrmPlugin.ResetCount();
		}
	}
}
