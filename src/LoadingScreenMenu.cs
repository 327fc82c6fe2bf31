/// <summary>
/// The menu for loading init progress
///
/// Here will be a loading Screen over the mapView Menu
/// while the garage and the gark map are initialized.
/// This starts after Profile creation, headquatere selection.
/// </summary>
public class LoadingScreenMenu : MenuBase
{
}
