/*
 * Adds one private update-event handler field to the partial DatabaseUpdates class.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using Bridevan.Biblioteca.DatabaseLib.Updater;

namespace Caldazo.Academy.Lib.Data
{
  public partial class DatabaseUpdates
  {
    /// <summary>
    /// Defaults to null until some code assigns a handler.
    /// </summary>
    private EventHandler<UpdateArgs> AutorizaWin;
  }
}
