// Stand-in for the shell's module attribute: the shell creates a module by this key.
using System;

namespace PELDEBEX.Client.Framework.Attributes
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ModuleAttribute : Attribute
	{
		public ModuleAttribute(string key)
		{
			Key = key;
		}

		public string Key { get; }

		public string GadgetDescription { get; set; }
	}
}
