using UnityEngine;



// 未対応の動画配信サービス
public class VideoHostingImplNull : VideoHostingImplBase
{
}
