// Stand-in for the DOTween tweening package: only its namespace is used (by using directives).
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
