namespace WebReports.Administrative {
    
    
    public partial class Default {
    }
}
