// Stand-in for the camera library AForge.dll, which is not available here. The program only needs
// the file to exist beside the exe (Form1.checkCamDll); FormCam calls nothing in it.
namespace AForge
{
}
