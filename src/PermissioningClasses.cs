namespace DomainModel
{
}
