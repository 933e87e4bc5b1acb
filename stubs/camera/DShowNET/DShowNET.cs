// Stand-in for the camera library DShowNET.dll, which is not available here. The program only needs
// the file to exist beside the exe (Form1.checkCamDll); FormCam calls nothing in it.
namespace DShowNET
{
}
