namespace ASP {
    // The application class of Global.asax, to which the page casts its ApplicationInstance.
    public class GlobalParam : System.Web.HttpApplication {
    }
}
