/*
 * Checks staff credentials against the Staff table when the login control raises its authenticate
 * event. The handler looks up the user by name and requires the access column to read Yes. It then
 * compares the encrypted typed password with the stored one, setting FailureText and a log line
 * for each refusal.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using log4net;
using RalbeTec.Configuration;
using RalbeTec.Security.Authentication;

namespace WebReports
{
  public partial class Login : System.Web.UI.Page
  {
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    protected void Login1_Authenticate(object sender, System.Web.UI.WebControls.AuthenticateEventArgs e)
    {
      // Both values are trimmed, so leading or trailing spaces in a password are not part of the
      // comparison.
      string userName = Login1.UserName.Trim();
      string password = Login1.Password.Trim();

      _log.Debug("Authenticating User: " + userName);

      // The forwarded-for header is taken first, and REMOTE_ADDR only when it is missing or empty;
      // the address is used only in log lines.
      string remoteAddress = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];

      if (string.IsNullOrEmpty(remoteAddress))
      {
        remoteAddress = Request.ServerVariables["REMOTE_ADDR"];
      }

      // Starts denied, so every path that returns early or fails a check leaves the user logged
      // out.
      e.Authenticated = false;

      using (SqlConnection conn = Settings.CreateConnection())
      {
        try
        {
          conn.Open();
        }
        catch (Exception ex)
        {
          _log.Error("Error connecting to ILLiad database:", ex);
          return;
        }

        using (SqlCommand cmd = new SqlCommand("SELECT * FROM Staff WHERE Username = @UserName", conn))
        {
          cmd.Parameters.AddWithValue("@UserName", userName);
          using (SqlDataReader reader = cmd.ExecuteReader())
          {
            if (reader.HasRows)
            {
              // Only the first row is read, so if several staff rows share a username, the first
              // one returned decides.
              reader.Read();
              try
              {
                // The as cast yields null for a NULL or non-string value, which fails the
                // comparison just as any value other than Yes does.
                if (reader["WebReportsAccess"] as string == "Yes")
                {
                  if (Password.Encrypt(password) == reader["Password"].ToString())
                  {
                    e.Authenticated = true;

                    _log.Info(string.Format(@"USER LOGIN: {0} - {1}", userName, remoteAddress));
                  }
                  else
                  {
                    Login1.FailureText = "Incorrect password. Please try again.";
                    // Log invalid login attempt
                    _log.Info(string.Format(@"INVALID LOGIN: {0} - {1} - Bad password", userName, remoteAddress));
                  }
                }
                else
                {
                  Login1.FailureText = "Incorrect user permissions. Please try again.";

                  // Log invalid login attempt
                  _log.Info(string.Format(@"INVALID LOGIN: {0} - {1} - User does not have the required acces permission.", userName, remoteAddress));
                }
              }
              catch (IndexOutOfRangeException ex)
              {
                // The reader's indexer throws this when the WebReportsAccess or Password column
                // does not exist.
                Login1.FailureText = "Database structure is not up to date.";

                _log.Error(string.Format(@"INVALID LOGIN: {0} - {1} - The Database does not have the required access fields.", userName, remoteAddress), ex);
              }
            }
            else
            {
              Login1.FailureText = "Invalid username. Please try again.";

              // Log invalid login attempt
              _log.Info(string.Format(@"INVALID LOGIN: {0} - {1} - Bad username", userName, remoteAddress));
            }
          }
        }
      }

      if (e.Authenticated)
      {
        _log.Debug("Authenication Successful for user: " + userName);
      }
      else
      {
        _log.Debug("Authenication Failed for user: " + userName);
      }

    }

    protected void Login1_LoggedIn(object sender, EventArgs e)
    {
    }
  }
}
