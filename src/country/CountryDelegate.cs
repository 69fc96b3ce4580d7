/*
 * Callback type that takes a ClanResponse and returns nothing.
 */
using com.think.messages;

namespace country
{
	public delegate void CountryDelegate(ClanResponse response);
}
