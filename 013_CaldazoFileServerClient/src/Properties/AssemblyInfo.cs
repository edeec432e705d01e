using System.Runtime.CompilerServices;

// The backup library (024) reads APIConstants.BASE_URI, which is internal.
[assembly: InternalsVisibleTo("Caldazo.FileServer.Client.Backup.Lib")]
