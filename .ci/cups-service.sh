#!/usr/bin/env bash
# Starts CUPS with a PDF queue named "PDF" (cups-pdf writes the printed jobs as PDF files
# into $HOME/PDF), for the printing jobs of the tests and the PrintService. As root.
set -u
export DEBIAN_FRONTEND=noninteractive
case "${1:-start}" in
start)
  need=""
  for p in cups cups-bsd cups-client printer-driver-cups-pdf; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
  if [ -n "$need" ]; then
    apt-get install -y -qq $need >/dev/null 2>&1 || { apt-get update -qq && apt-get install -y -qq $need >/dev/null; } || exit 1
  fi
  pgrep -x cupsd >/dev/null || /usr/sbin/cupsd
  for i in $(seq 1 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
  lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd || exit 1
  cupsenable PDF >/dev/null 2>&1; cupsaccept PDF >/dev/null 2>&1
  lpadmin -d PDF   # the print dialogs take the default queue
  mkdir -p "$HOME/PDF"
  ;;
stop)
  pkill -x cupsd || true
  ;;
esac
