/*
 * Copies every FAQ row into a new list, loading the table first if needed.
 */
using System.Collections.Generic;
using System.Linq;
using CONFIG_FAQ;

public class FAQHelper
{
	public static List<faq> GetFAQList()
	{
		IEnumerable<faq> allFAQ = faq.Values();
		return allFAQ.ToList();
	}
}
