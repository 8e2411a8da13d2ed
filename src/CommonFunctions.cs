namespace ChurchCerts
{
    class CommonFunctions
    {
    }
}
