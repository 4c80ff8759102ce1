// Namespace that some files import (GameOptionSetting.cs QuestionSetting.cs UIOption.cs) and none of them takes a type from.
namespace Distorted
{
    internal class Marker
    {
    }
}
