/*
 * Declares the delegate signature for handlers that receive a sender and a DataListViewArgs.
 */
namespace TalnoZa.ListView
{
    public delegate void DataListViewHandler(object sender, DataListViewArgs e);
}
