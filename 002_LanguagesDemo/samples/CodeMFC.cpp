#include "stdafx.h"

BEGIN_MESSAGE_MAP(CHelloWnd, CFrameWnd)
END_MESSAGE_MAP()

// Show a greeting.
void CHelloWnd::OnHello()
{
    CString text = _T("Hello, world!");
    AfxMessageBox(text);
}
