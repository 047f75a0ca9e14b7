namespace WelveFen.RALSAVO.Services
{
}
