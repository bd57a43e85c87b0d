/*
 * Maps a database's native error code string to a general DBErrorTypes category, using an error
 * list that the constructor picks from the database type.
 */
namespace Pelretro.DBConnect
{
    public class DBErrorDescriptionConverter
    {
        private IErrorDescriptionList errorDescriptions;

        public DBErrorDescriptionConverter(DLLResources.DatabaseType DatabaseType)
        {
            this.DatabaseType = DatabaseType;
            // Firebird and Interbase share one list; for database types without a case here, no
            // list is set.
            switch (DatabaseType)
            {
                case DLLResources.DatabaseType.PostgreSQL:
                    errorDescriptions = new PostgresErrorDescriptionList();
                    break;
                case DLLResources.DatabaseType.Interbase:
                case DLLResources.DatabaseType.Firebird:
                    errorDescriptions = new FirebirdErrorDescriptionList();
                    break;
            }
        }

        public DBErrorTypes GetErrorType(string ErrorCode)
        {
            ErrorDescription errorDescription = null;
            // When there is no list, or when no entry's code is an exact, case-sensitive match,
            // the result is DBErrorTypes.Unknown.
            if (errorDescriptions != null)
                errorDescription = errorDescriptions.Find(x => string.Equals(ErrorCode, x.ErrorCode));

            if (errorDescription != null)
                return errorDescription.ErrorType;

            return DBErrorTypes.Unknown;
        }

        public DLLResources.DatabaseType DatabaseType { get; private set; }
    }
}
