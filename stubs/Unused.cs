// Stand-ins for namespaces that the game's files import and never use: the engine's ads
// (UnityEngine.Advertisements) and the DOTween plug-in (DG.Tweening).
namespace UnityEngine.Advertisements { }

namespace DG.Tweening { }
