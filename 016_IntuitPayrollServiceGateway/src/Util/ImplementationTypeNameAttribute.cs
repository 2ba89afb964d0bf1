using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Util
{
	/// <summary>
	/// Names the type that implements the marked interface.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface, AllowMultiple=false)]
	[ComVisible(false)]				
	public class ImplementationTypeNameAttribute : Attribute
	{
		private string _typeName;

		/// <summary>
		/// Constructor for ImplementationTypeNameAttribute
		/// </summary>
		/// <param name="typeName">type name</param>
		public ImplementationTypeNameAttribute(string typeName)
		{
			_typeName = typeName;
		}

		/// <summary>
		/// Type Name
		/// </summary>
		public string TypeName
		{
			get{return _typeName;}
			set{_typeName = value;}
		}
	}
}
