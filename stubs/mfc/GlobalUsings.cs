// Stand-in declarations: 004 names the ATL string types by other names than 005.
global using cf = ATL.x;
global using ao = ATL.w;
