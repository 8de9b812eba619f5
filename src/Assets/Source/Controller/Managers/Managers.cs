namespace Assets.Source.Controller.Managers
{
    // SDKUnityCallbackListener imports this namespace; it uses nothing in it.
    static class ManagersNamespace
    {
    }
}
