namespace DG.Tweening
{
}
