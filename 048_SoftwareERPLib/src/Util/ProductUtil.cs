/*
 * Looks up the product for an application namespace, then asks ProductMessage either whether it
 * has unexpired messages or for those messages' Level values as an int array.
 */
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Collections;
using SoftwareERP.Lib.DataObjects;
namespace SoftwareERP.Lib.Util
{
	public class ProductUtil
	{
		public static bool HasProductMessage(string strApplicationNamespace)
		{
			Product objProduct = Product.SelectByNamespace(strApplicationNamespace);
			return ProductMessage.HasNotExpired(objProduct.ID);
		}

		public static int[] GetMessagesLevel(string strApplicationNamespace)
		{
			Product objProduct = Product.SelectByNamespace(strApplicationNamespace);
			List<ProductMessage> objProductMsg = ProductMessage.SelectNotExpired(objProduct.ID);

			ArrayList objArray = new ArrayList();
			foreach (ProductMessage objItem in objProductMsg)
			{
				objArray.Add(objItem.Level);
			}


			// The typed ToArray needs every stored Level to be an int; no unexpired messages gives
			// an empty array.
			return (int[])objArray.ToArray(typeof(int));
		}


	}
}
