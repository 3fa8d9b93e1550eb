namespace ServiceApps
{
    class NewAnalLine
    {
    }
}
