/*
 * Builds a browser title as the product name, " - ", then the page title; a null or empty page
 * title yields the product name alone.
 */
using System;

namespace com.obrotro.wi.util
{
	public class BrowserTitleBuilder
	{

        public static System.String buildBrowserTitle(System.String productName, System.String browserPageTitle)
        {
            if(browserPageTitle != null && (!(browserPageTitle.Equals(""))))
            {
                return productName + " - " + browserPageTitle;
            }

            return productName;

        }
	}
}
