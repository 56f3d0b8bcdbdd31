// Stand-in for DevExpress XtraSplashScreen (commercial, not served here): a splash/wait-form manager that shows
// nothing, as the module only creates one.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
	public class SplashScreenManager : Component
	{
		public SplashScreenManager(Control parentControl, Type splashFormType, bool useFadeIn, bool useFadeOut, Type userControlType)
		{
			ParentControl = parentControl;
		}

		public Control ParentControl { get; }

		public int ClosingDelay { get; set; }
	}
}
